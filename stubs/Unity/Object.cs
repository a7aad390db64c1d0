// Stand-in for the Unity engine's Object: names, destroy rules and Unity's null semantics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInInspector = 2 }

    public enum FindObjectsSortMode { None, InstanceID }

    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public Object() { Engine.Register(this); }

        public string name
        {
            get => this is Component c ? c.gameObject.name : objectName;
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        public HideFlags hideFlags { get; set; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.pendingDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // A child object is left where it is, silently, where Unity logs a warning that
            // DontDestroyOnLoad works only for root objects.
            if (go && go.transform.parent == null) Engine.MoveToScene(go, Engine.dontDestroyScene);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            T copy = (T)original.CloneObject(null);
            copy.name = original.name + "(Clone)";
            if (copy is GameObject go) Engine.Refresh(go);
            return copy;
        }

        // A copy of a GameObject at that world pose under parent.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject copy = (GameObject)original.CloneObject(parent);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Refresh(copy);
            return (T)(Object)copy;
        }

        // Objects of live scenes only: active ones in loaded scenes.
        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object =>
            Engine.objects.OfType<T>().Where(o => o && (o is Component c ? c.gameObject.IsLive : o is GameObject g && g.IsLive)).ToArray();

        internal virtual Object CloneObject(Transform parent)
        {
            Object copy = (Object)MemberwiseClone();
            Engine.Register(copy);
            return copy;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class TooltipAttribute : System.Attribute
    {
        /// <summary>
        /// The text is dropped here; Unity's TooltipAttribute keeps it in a public tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }
}
