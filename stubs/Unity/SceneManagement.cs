// Stand-in for the Unity engine's scenes: loading (single or additive, applied at the start of the
// next frame), unloading, lookup by name and the sceneLoaded event.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Unlike Unity's Scene, this struct has no == or != operators and no buildIndex, isLoaded or
    /// path.
    /// </summary>
    public struct Scene
    {
        private readonly int handle;

        internal Scene(SceneData data) => handle = data?.handle ?? 0;

        private SceneData Data => Engine.FindScene(handle);

        public string name => Data?.name;

        public bool IsValid() => Data != null;

        public GameObject[] GetRootGameObjects() => Data?.roots.ToArray() ?? new GameObject[0];
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);

        public static Scene GetSceneByName(string name) => new Scene(Engine.LoadedScenes.FirstOrDefault(s => s.name == name));

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!World.HasScene(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it is not in the world.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            Engine.QueueSceneOp(sceneName, mode, op, false);
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.QueueSceneOp(sceneName, LoadSceneMode.Additive, op, true);
            return op;
        }

        // Each handler on its own: one that throws is logged and the others still run.
        internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                try
                {
                    handler(scene, mode);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void ResetHandlers() => sceneLoaded = null;
    }
}
