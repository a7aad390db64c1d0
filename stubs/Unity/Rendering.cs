// Stand-in for the Unity engine's renderers, materials (named colour, vector and texture
// properties), shaders, textures and LOD groups. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum MaterialPropertyType { Float, Vector, Texture }

    public enum TextureFormat { RGBA32, RGBAHalf }

    public class Shader : Object
    {
        /// <summary>
        /// An unknown name gives a new shader with that name here, unlike Unity, whose Shader.Find
        /// returns null.
        /// </summary>
        public static Shader Find(string name) =>
            Resources.FindObjectsOfTypeAll<Shader>().FirstOrDefault(s => s.name == name) ?? new Shader { name = name };
    }

    public class Texture : Object { }

    public class Texture3D : Texture
    {
        private Color[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored; only a pixel array of width times height
        /// times depth is kept.
        /// </summary>
        public Texture3D(int width, int height, int depth, TextureFormat format, bool mipChain) => pixels = new Color[width * height * depth];

        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();

        public void Apply() { }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader) => this.shader = shader;

        public Shader shader { get; set; }

        public Color color
        {
            get => GetVector("_Color");
            set => SetColor("_Color", value);
        }

        public void SetColor(string name, Color value) => vectors[name] = value;

        public void SetVector(string name, Vector4 value) => vectors[name] = value;

        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out Vector4 v) ? v : default;

        public void SetTexture(string name, Texture value) => textures[name] = value;

        /// <summary>
        /// Float always gives an empty array, since this stub stores no float properties, and names
        /// come only from values set so far rather than from the shader as in Unity.
        /// </summary>
        public string[] GetPropertyNames(MaterialPropertyType type) =>
            (type == MaterialPropertyType.Vector ? vectors.Keys : type == MaterialPropertyType.Texture ? textures.Keys : Enumerable.Empty<string>()).ToArray();

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var (key, value) in mat.vectors) vectors[key] = value;
            foreach (var (key, value) in mat.textures) textures[key] = value;
        }

        internal override Object CloneObject(Transform parent)
        {
            Material copy = new Material(shader) { name = name, hideFlags = hideFlags };
            copy.CopyPropertiesFromMaterial(this);
            return copy;
        }
    }

    public class Renderer : Component
    {
        private List<Material> slots = new List<Material>();
        private HashSet<Material> own = new HashSet<Material>();

        public bool enabled { get; set; } = true;

        public Material[] sharedMaterials
        {
            get => slots.ToArray();
            set => slots = value.ToList();
        }

        // Reading gives this renderer its own copies, named "NAME (Instance)".
        public Material material
        {
            get => slots.Count == 0 ? null : Own(0);
            set
            {
                if (slots.Count == 0) slots.Add(value);
                else slots[0] = value;
            }
        }

        public Material[] materials => Enumerable.Range(0, slots.Count).Select(Own).ToArray();

        public void SetMaterials(List<Material> materials) => slots = materials.ToList();

        private Material Own(int slot)
        {
            Material m = slots[slot];
            if (m != null && !own.Contains(m))
            {
                m = (Material)m.CloneObject(null);
                m.name += " (Instance)";
                own.Add(m);
                slots[slot] = m;
            }
            return m;
        }

        internal override Component CloneFor(GameObject copy)
        {
            Renderer clone = (Renderer)base.CloneFor(copy);
            clone.slots = slots.ToList();
            clone.own = new HashSet<Material>();
            return clone;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class LODGroup : Component
    {
        public bool enabled { get; set; } = true;
        public float size { get; set; } = 1f;
    }
}
