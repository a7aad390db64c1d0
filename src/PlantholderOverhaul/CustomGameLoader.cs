using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace PlantholderOverhaul
{
    /// <summary>
    /// The game start behind a black screen: collects the levels' biome data, then loads the
    /// plug-in's assets and goes on to the title.
    /// </summary>
    public static class CustomGameLoader
    {
        private static GameObject blackoutOverlay;

        public static void CreateBlackoutOverlay()
        {
            if (blackoutOverlay != null)
                return;
            blackoutOverlay = new GameObject("PO_BlackoutOverlay");
            Object.DontDestroyOnLoad(blackoutOverlay);
            Canvas canvas = blackoutOverlay.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = short.MaxValue;

            GameObject black = new GameObject("Black");
            black.transform.SetParent(blackoutOverlay.transform, false);
            black.AddComponent<Image>().color = Color.black;
        }

        /// <summary>
        /// Time is stopped while this runs, so it waits on frames only.
        /// </summary>
        public static IEnumerator PreloadScenes(Pretitle pretitle, bool collectBiomeData, bool forceCollect)
        {
            if (collectBiomeData)
            {
                MapsInfo known = Plugin.maps_data.GameVersions[Plugin.GetGameVersion()];
                foreach (string level in Plugin.GetAllMaps())
                {
                    if (!forceCollect && known.Maps.ContainsKey(level))
                        continue;
                    Plugin.Log.LogInfo($"Preloading {level}...");
                    // AnalyzeLevelOnSceneLoad records the level once it is loaded.
                    yield return SceneManager.LoadSceneAsync(level, LoadSceneMode.Additive);
                    yield return SceneManager.UnloadSceneAsync(level);
                }
            }

            Plugin.Init();
            Plugin.is_initialized = true;

            Plugin.is_startup = false;
            Time.timeScale = 1f;
            Object.Destroy(blackoutOverlay);
            // Where the game's own Pretitle.Start goes.
            SceneManager.LoadScene("Title");
        }

        /// <summary>
        /// Stores and saves the biome data of every level that loads, at game start or on a visit.
        /// </summary>
        public static void AnalyzeLevelOnSceneLoad(Scene scene, LoadSceneMode mode)
        {
            if (!Plugin.cfg_collectBiomeData.Value || !Plugin.GetAllMaps().Contains(scene.name))
                return;
            MapInfo mapInfo = LevelAnalyzer.AnalyzeLevel(scene.name);
            if (mapInfo == null)
            {
                Plugin.Log.LogWarning($"Can't analyze the level \"{scene.name}\".");
                return;
            }
            Plugin.maps_data.GameVersions[Plugin.GetGameVersion()].Maps[scene.name] = mapInfo;
            Plugin.SaveMapData();
            Plugin.Log.LogInfo($"Biome data of \"{scene.name}\" saved: {mapInfo.BiomeString}.");
        }
    }
}
