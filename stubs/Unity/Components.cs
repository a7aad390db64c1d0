// Stand-in for the Unity engine's physics, animation and audio components: they hold their
// settings; no physics, animation or sound runs.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component { }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
    }

    public class AudioSource : Behaviour { }

    public class ScriptableObject : Object { }
}
