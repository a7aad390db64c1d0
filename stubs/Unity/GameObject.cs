// Stand-in for the Unity engine's GameObject: components, activation, layers and scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Cube }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, Engine.activeScene ?? Engine.dontDestroyScene) { }

        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            sceneData = scene;
            scene?.roots.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public int layer { get; set; }

        public Scene scene => new Scene(sceneData);

        internal bool IsLive => !destroyed && sceneData != null && sceneData.loaded && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour mb) mb.Refresh(IsLive);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Subtree(includeInactive).SelectMany(go => go.components.OfType<T>()).ToArray();

        // This object and everything under it, parents first.
        internal IEnumerable<GameObject> Subtree(bool includeInactive = true)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Subtree(includeInactive))
                    yield return go;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Unlike Unity, whose cube primitive also gets a MeshFilter with a cube mesh, this
            // stub adds only a renderer holding the default material and a box collider.
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshRenderer>().sharedMaterials = new[] { Engine.DefaultMaterial };
            go.AddComponent<BoxCollider>();
            return go;
        }

        // Finds an active object by its path from a scene root, such as "GAME/GUIManager".
        public static GameObject Find(string path)
        {
            // A name without '/' is matched against root objects only, whereas Unity's
            // GameObject.Find looks for such a name anywhere in the hierarchy.
            string[] names = path.Split('/');
            foreach (SceneData scene in Engine.LoadedScenes)
                foreach (GameObject root in scene.roots.ToArray())
                {
                    GameObject found = root.name == names[0] && root.activeSelf ? root : null;
                    for (int i = 1; found != null && i < names.Length; i++)
                        found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(g => g.name == names[i] && g.activeSelf);
                    if (found != null) return found;
                }
            return null;
        }

        internal override Object CloneObject(Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(map);
            foreach (Component component in copy.Subtree().SelectMany(go => go.components))
                component.Remap(map);
            if (parent != null) Engine.Attach(copy, parent);
            else Engine.MoveToScene(copy, Engine.activeScene ?? Engine.dontDestroyScene);
            return copy;
        }

        private GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name, null) { activeSelf = activeSelf, layer = layer };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Where(c => c is not Transform))
            {
                Component clone = component.CloneFor(copy);
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.CloneTree(map);
                childCopy.transform.parentRef = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }
    }
}
