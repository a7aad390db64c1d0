// Stand-in for the Unity engine's Component, Transform, Behaviour and MonoBehaviour, with the
// lifecycle: Awake on first activation, OnEnable, Start before the first Update, OnDestroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);

        internal virtual Component CloneFor(GameObject copy)
        {
            // MemberwiseClone copies every field, private and unserialized ones included, and the
            // copy shares any list or array the original holds. Unity's Instantiate copies only
            // serialized fields and gives the copy its own collections.
            Component clone = (Component)MemberwiseClone();
            clone.owner = copy;
            Engine.Register(clone);
            return clone;
        }

        // Points references into the copied tree at their copies, as Instantiate does.
        internal void Remap(Dictionary<Object, Object> map)
        {
            // Only fields that hold an Object directly are redirected, so Objects inside arrays or
            // lists still point into the original tree. Unity remaps those too.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(this) is Object value && map.TryGetValue(value, out Object copy))
                        field.SetValue(this, copy);
        }
    }

    public class Transform : Component
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentRef;
            set => SetParent(value, true);
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            Engine.Attach(gameObject, newParent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            Engine.Refresh(gameObject);
        }

        public Vector3 position
        {
            get => parentRef == null ? localPosition : parentRef.TransformPoint(localPosition);
            set => localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentRef == null ? localRotation : parentRef.rotation * localRotation;
            set => localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value;
        }

        /// <summary>
        /// Write-only here, unlike Unity, where eulerAngles can also be read.
        /// </summary>
        public Vector3 eulerAngles
        {
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentRef == null ? inParent : parentRef.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentRef == null ? point : parentRef.InverseTransformPoint(point);
            Vector3 local = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject) mb.Refresh(gameObject.IsLive);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal void Refresh(bool live)
        {
            if (destroyed) return;
            if (live && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            bool shouldRun = live && enabled && !destroyed;
            if (shouldRun && !onEnabled)
            {
                onEnabled = true;
                Call("OnEnable");
            }
            else if (!shouldRun && onEnabled)
            {
                onEnabled = false;
                Call("OnDisable");
            }
        }

        internal override Component CloneFor(GameObject copy)
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor(copy);
            clone.awoken = clone.onEnabled = clone.started = false;
            return clone;
        }

        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool Has(string message) => Find(GetType(), message) != null;

        // Calls a message such as "Start"; an exception is logged and the game goes on.
        internal void Call(string message)
        {
            MethodInfo method = Find(GetType(), message);
            if (method == null) return;
            try
            {
                object result = method.Invoke(this, null);
                // Any message that returns IEnumerator, Awake and Update included, is run as a
                // coroutine. Unity does this for Start but not for Awake or Update.
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo Find(Type type, string message)
        {
            lock (messages)
            {
                if (!messages.TryGetValue((type, message), out MethodInfo method))
                {
                    for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                        method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    messages[(type, message)] = method;
                }
                return method;
            }
        }
    }
}
