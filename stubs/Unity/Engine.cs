// Stand-in for the Unity engine's player loop. Engine is not Unity API: the host (the example
// program and the tests) calls it to load the game's world file and to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Seconds of one frame, before Time.timeScale.
        public const float FrameDelta = 0.02f;

        internal static readonly List<Object> objects = new List<Object>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<Object> pendingDestroy = new HashSet<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(string name, LoadSceneMode mode, AsyncOperation op, bool unload)> sceneOps = new();
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData dontDestroyScene, activeScene;
        private static int lastHandle;
        private static Material defaultMaterial;

        static Engine() => Reset();

        internal static IEnumerable<SceneData> LoadedScenes => scenes.Where(s => s.loaded).ToArray();

        internal static Material DefaultMaterial => defaultMaterial ? defaultMaterial : defaultMaterial = new Material(Shader.Find("Standard")) { name = "Default-Material" };

        // Empties the world: every object, scene, coroutine and handler, and the clocks.
        public static void Reset()
        {
            foreach (Object o in objects) o.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            sceneOps.Clear();
            scenes.Clear();
            SceneManager.ResetHandlers();
            World.Clear();
            Time.Reset();
            dontDestroyScene = new SceneData(++lastHandle, "DontDestroyOnLoad") { loaded = true };
            scenes.Add(dontDestroyScene);
            activeScene = null;
        }

        public static void LoadWorld(string path)
        {
            Reset();
            World.Load(path);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        /// <summary>
        /// Only Start and Update run here: Unity's FixedUpdate, LateUpdate and other per-frame
        /// messages are never called. Every frame passes the fixed FrameDelta to Time.Advance
        /// rather than a measured time.
        /// </summary>
        public static void RunFrame()
        {
            Time.Advance(FrameDelta);
            RunSceneOps();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.onEnabled && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.onEnabled && mb.started && !mb.destroyed)
                    mb.Call("Update");
            foreach (Coroutine routine in coroutines.ToArray())
                Step(routine);
            foreach (Object o in pendingDestroy.ToArray())
                if (o) DestroyNow(o);
            pendingDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
        }

        internal static void Register(Object o)
        {
            objects.Add(o);
            if (o is MonoBehaviour mb && (mb.Has("Start") || mb.Has("Update"))) behaviours.Add(mb);
        }

        // Runs the lifecycle messages that a change of activation, parent or scene calls for.
        internal static void Refresh(GameObject root)
        {
            foreach (GameObject go in root.Subtree().ToArray())
            {
                bool live = go.IsLive;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    mb.Refresh(live);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
                return;
            }
            if (o is GameObject go)
            {
                Attach(go, null, detachOnly: true);
                foreach (GameObject g in go.Subtree().ToArray())
                {
                    foreach (Component c in g.components.ToArray()) Finish(c);
                    g.destroyed = true;
                }
                StopWhere(r => r.owner.destroyed);
            }
            else if (o is Component c)
            {
                Finish(c);
                c.gameObject.components.Remove(c);
                StopWhere(r => r.owner.destroyed);
            }
            o.destroyed = true;
        }

        private static void Finish(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled)
                {
                    mb.onEnabled = false;
                    mb.Call("OnDisable");
                }
                if (mb.awoken) mb.Call("OnDestroy");
            }
            c.destroyed = true;
        }

        // Puts go under parent (taking the parent's scene), or at the root of its own scene.
        internal static void Attach(GameObject go, Transform parent, bool detachOnly = false)
        {
            Transform t = go.transform;
            if (t.parentRef != null) t.parentRef.children.Remove(t);
            else go.sceneData?.roots.Remove(go);
            t.parentRef = null;
            if (detachOnly) return;
            if (parent != null)
            {
                t.parentRef = parent;
                parent.children.Add(t);
                foreach (GameObject g in go.Subtree()) g.sceneData = parent.gameObject.sceneData;
            }
            else
            {
                go.sceneData?.roots.Add(go);
            }
        }

        internal static void MoveToScene(GameObject go, SceneData scene)
        {
            Attach(go, null, detachOnly: true);
            foreach (GameObject g in go.Subtree()) g.sceneData = scene;
            scene?.roots.Add(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner);
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // Resumes a coroutine whose wait is over, until it yields again or ends.
        private static void Step(Coroutine routine)
        {
            if (routine.done) return;
            // Unity refuses to start a coroutine on an inactive object, logs an error, and stops
            // coroutines as soon as the object is deactivated. Here an inactive owner only ends
            // the coroutine silently when it is next stepped, so one that is deactivated and
            // reactivated between steps goes on.
            if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
            {
                Stop(routine);
                return;
            }
            if (routine.started && !routine.Ready()) return;
            routine.started = true;
            while (routine.stack.Count > 0)
            {
                IEnumerator top = routine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop(routine);
                    return;
                }
                if (!more)
                {
                    routine.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    routine.stack.Push(nested);
                    continue;
                }
                routine.Wait(top.Current);
                return;
            }
            Stop(routine);
        }

        private static void StopWhere(Func<Coroutine, bool> predicate)
        {
            foreach (Coroutine routine in coroutines.Where(predicate).ToArray()) Stop(routine);
        }

        private static void Stop(Coroutine routine)
        {
            routine.done = true;
            coroutines.Remove(routine);
        }

        internal static SceneData FindScene(int handle) => handle == 0 ? null : scenes.FirstOrDefault(s => s.handle == handle);

        internal static void QueueSceneOp(string name, LoadSceneMode mode, AsyncOperation op, bool unload) => sceneOps.Add((name, mode, op, unload));

        private static void RunSceneOps()
        {
            var ops = sceneOps.ToArray();
            sceneOps.Clear();
            foreach (var (name, mode, op, unload) in ops)
            {
                // Unity refuses to unload the last loaded scene. Here a matching scene is always
                // unloaded, and activeScene becomes null when no other scene but DontDestroyOnLoad
                // is left.
                if (unload)
                {
                    SceneData scene = scenes.FirstOrDefault(s => s.loaded && s.name == name && s != dontDestroyScene);
                    if (scene != null) Unload(scene);
                }
                else
                {
                    if (mode == LoadSceneMode.Single)
                        foreach (SceneData s in LoadedScenes.Where(s => s != dontDestroyScene)) Unload(s);
                    SceneData scene = new SceneData(++lastHandle, name);
                    scenes.Add(scene);
                    World.BuildScene(scene);
                    scene.loaded = true;
                    if (mode == LoadSceneMode.Single || activeScene == null) activeScene = scene;
                    foreach (GameObject root in scene.roots.ToArray()) Refresh(root);
                    SceneManager.RaiseSceneLoaded(new Scene(scene), mode);
                }
                if (op != null) op.isDone = true;
            }
        }

        private static void Unload(SceneData scene)
        {
            foreach (GameObject root in scene.roots.ToArray()) DestroyNow(root);
            scene.loaded = false;
            scenes.Remove(scene);
            if (activeScene == scene) activeScene = scenes.FirstOrDefault(s => s != dontDestroyScene);
        }
    }

    internal sealed class SceneData
    {
        public readonly int handle;
        public readonly string name;
        public bool loaded;
        public readonly List<GameObject> roots = new List<GameObject>();

        public SceneData(int handle, string name)
        {
            this.handle = handle;
            this.name = name;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, started;
        private object waitingFor;
        private float until;
        private int waitFrame;

        internal Coroutine(MonoBehaviour owner) => this.owner = owner;

        internal void Wait(object instruction)
        {
            waitingFor = instruction;
            waitFrame = Time.frameCount;
            if (instruction is WaitForSeconds s) until = Time.time + s.seconds;
            if (instruction is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
        }

        // A wait never ends in the frame where it began.
        internal bool Ready() => Time.frameCount > waitFrame && waitingFor switch
        {
            WaitForSeconds => Time.time >= until,
            WaitForSecondsRealtime => Time.realtimeSinceStartup >= until,
            AsyncOperation op => op.isDone,
            Coroutine other => other.done,
            _ => true,
        };
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Only isDone is modelled. Unity's AsyncOperation also has progress and
        /// allowSceneActivation, which this stub lacks.
        /// </summary>
        public bool isDone { get; internal set; }
    }
}
