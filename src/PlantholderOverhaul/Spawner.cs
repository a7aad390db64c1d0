using System.Linq;
using UnityEngine;

namespace PlantholderOverhaul
{
    /// <summary>
    /// Copies the game's objects into the planter groups.
    /// </summary>
    public static class Spawner
    {
        private static GameObject parentObject;

        /// <summary>
        /// The group that the following Spawn calls fill.
        /// </summary>
        public static void SetParentObject(GameObject group)
        {
            parentObject = group;
        }

        public static GameObject Spawn(string name, Vector3 position, Vector3 eulerAngles, float scale, Transform parent = null)
        {
            return Copy(name, position, eulerAngles, Vector3.one * scale, parent);
        }

        public static GameObject Spawn(string name, Vector3 position, Vector3 eulerAngles, Vector3 scale)
        {
            return Copy(name, position, eulerAngles, scale, null);
        }

        /// <summary>
        /// Copies the prefab of that name, or, for a name that is no prefab key, a loaded object of
        /// that name, into parent or else the group. Returns null when there is no source.
        /// </summary>
        private static GameObject Copy(string name, Vector3 position, Vector3 eulerAngles, Vector3 scale, Transform parent)
        {
            GameObject source = Plugin.Prefabs.ContainsKey(name)
                ? Plugin.Prefabs[name]
                : Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(go => go.name == name);
            if (source == null)
            {
                Plugin.Log.LogWarning($"Can't spawn \"{name}\": it is not loaded!");
                return null;
            }

            GameObject instance = Object.Instantiate(source, position, Quaternion.Euler(eulerAngles), parent ?? parentObject.transform);
            instance.name = source.name;
            instance.transform.localScale = scale;
            Plugin.spawnedInstances.Add(instance);
            return instance;
        }
    }
}
