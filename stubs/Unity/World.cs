// Stand-in for the game's built content: reads the world file (stubs/Game/world.json) into
// materials, fonts, prefab assets and Resources paths, and builds its scenes when they load.
// Objects are blank placeholders: names, transforms, components and their settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using TMPro;

namespace UnityEngine
{
    internal static class World
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, string> resources = new Dictionary<string, string>();
        private static readonly Dictionary<string, JsonArray> sceneDefinitions = new Dictionary<string, JsonArray>();
        private static Dictionary<string, Type> componentTypes;

        internal static JsonObject Root { get; private set; }

        internal static void Clear()
        {
            assets.Clear();
            prefabs.Clear();
            resources.Clear();
            sceneDefinitions.Clear();
            Root = null;
        }

        internal static void Load(string path)
        {
            Root = JsonNode.Parse(File.ReadAllText(path)).AsObject();
            Application.version = (string)Root["version"] ?? "";
            foreach (JsonNode font in Root["fonts"]?.AsArray() ?? new JsonArray())
                assets[(string)font] = new TMP_FontAsset { name = (string)font };
            foreach (var (name, properties) in Root["materials"]?.AsObject() ?? new JsonObject())
            {
                Material material = new Material(Shader.Find("Universal Render Pipeline/Lit")) { name = name };
                foreach (var (property, value) in properties?.AsObject() ?? new JsonObject())
                    material.SetVector(property, new Vector4((float)value[0], (float)value[1], (float)value[2], (float)value[3]));
                assets[name] = material;
            }
            var deferred = new List<Action>();
            foreach (JsonNode node in Root["prefabs"]?.AsArray() ?? new JsonArray())
            {
                GameObject prefab = Build(node, null, null, deferred);
                prefabs[prefab.name] = prefab;
            }
            deferred.ForEach(resolve => resolve());
            foreach (var (resourcePath, prefab) in Root["resources"]?.AsObject() ?? new JsonObject())
                resources[resourcePath] = (string)prefab;
            foreach (var (name, roots) in Root["scenes"]?.AsObject() ?? new JsonObject())
                sceneDefinitions[name] = roots.AsArray();
        }

        internal static bool HasScene(string name) => sceneDefinitions.ContainsKey(name);

        /// <summary>
        /// Resources paths here lead only to prefabs, so this stub can return nothing but a
        /// prefab's GameObject, or null for an unknown path; Unity's Resources folders can also
        /// hold materials, textures and other assets.
        /// </summary>
        internal static Object Resource(string path) =>
            resources.TryGetValue(path, out string prefab) && prefabs.TryGetValue(prefab, out GameObject go) ? go : null;

        internal static void BuildScene(SceneData scene)
        {
            var deferred = new List<Action>();
            foreach (JsonNode node in sceneDefinitions[scene.name]) Build(node, null, scene, deferred);
            deferred.ForEach(resolve => resolve());
        }

        // A node is a name, or {name, active, pos, rot, scale, layer, components, children}.
        private static GameObject Build(JsonNode node, Transform parent, SceneData scene, List<Action> deferred)
        {
            JsonObject o = node as JsonObject ?? new JsonObject { ["name"] = (string)node };
            GameObject go = new GameObject((string)o["name"], scene);
            if (parent != null) Engine.Attach(go, parent);
            go.activeSelf = (bool?)o["active"] ?? true;
            go.layer = (int?)o["layer"] ?? 0;
            if (o["pos"] is JsonArray pos) go.transform.localPosition = Vector(pos);
            if (o["rot"] is JsonArray rot) go.transform.localRotation = Quaternion.Euler(Vector(rot));
            if (o["scale"] is JsonArray scale) go.transform.localScale = Vector(scale);
            foreach (JsonNode c in o["components"]?.AsArray() ?? new JsonArray())
            {
                JsonObject settings = c as JsonObject ?? new JsonObject { ["type"] = (string)c };
                Component component = go.AddComponent(ComponentType((string)settings["type"]));
                foreach (var (key, value) in settings.Where(p => p.Key != "type"))
                    Set(component, key, value, deferred);
            }
            foreach (JsonNode child in o["children"]?.AsArray() ?? new JsonArray())
                Build(child, go.transform, scene, deferred);
            return go;
        }

        private static Vector3 Vector(JsonArray a) => new Vector3((float)a[0], (float)a[1], (float)a[2]);

        private static void Set(Component component, string key, JsonNode value, List<Action> deferred)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = null;
            PropertyInfo property = null;
            for (Type t = component.GetType(); field == null && property == null && t != null; t = t.BaseType)
            {
                field = t.GetField(key, flags | BindingFlags.DeclaredOnly);
                property = t.GetProperty(key, flags | BindingFlags.DeclaredOnly);
            }
            Type type = field?.FieldType ?? property?.PropertyType ?? throw new InvalidDataException($"{component.GetType().Name} has no member {key}");
            Action<object> assign = v => { if (field != null) field.SetValue(component, v); else property.SetValue(component, v); };
            deferred.Add(() => assign(Convert(value, type, component.gameObject)));
        }

        // Objects are named: prefabs and assets by their names, components by their object's path
        // under the component's own object ("" for itself).
        private static object Convert(JsonNode value, Type type, GameObject context)
        {
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null && typeof(Object).IsAssignableFrom(element))
            {
                IList list = type.IsArray ? Array.CreateInstance(element, value.AsArray().Count) : (IList)Activator.CreateInstance(type);
                int i = 0;
                foreach (JsonNode item in value.AsArray())
                {
                    if (type.IsArray) list[i++] = Convert(item, element, context);
                    else list.Add(Convert(item, element, context));
                }
                return list;
            }
            if (type == typeof(GameObject)) return prefabs[(string)value];
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject target = context;
                foreach (string name in ((string)value).Split('/', StringSplitOptions.RemoveEmptyEntries))
                    target = target.transform.children.Select(t => t.gameObject).First(g => g.name == name);
                return target.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type)) return assets[(string)value];
            return value.Deserialize(type);
        }

        private static Type ComponentType(string name)
        {
            if (componentTypes == null)
            {
                var types = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
                componentTypes = types.ToDictionary(t => t.FullName);
                foreach (var group in types.GroupBy(t => t.Name).Where(g => g.Count() == 1))
                    componentTypes.TryAdd(group.Key, group.First());
            }
            return componentTypes.TryGetValue(name, out Type type) ? type : throw new InvalidDataException($"No component type {name}");
        }
    }
}
