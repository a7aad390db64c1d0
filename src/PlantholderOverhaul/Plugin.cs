/*
 * A BepInEx plugin whose Awake binds four config switches, applies every Harmony patch in the
 * assembly, reads embedded translations and map data, hooks scene-load and Photon event handlers,
 * and publishes its version as a Photon player property. It also holds static state that the rest
 * of the mod shares: game prefabs and materials found by name, tuned copies of those materials,
 * the objects the mod has spawned, and per-game-version map data. Init has to run after the game's
 * assets are in memory, because it searches loaded objects and builds the material copies from
 * what that search finds. Level and biome helpers read the scene list from MapBaker, and map data
 * is merged from an embedded file and a user file, then saved back for the current game version.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using ExitGames.Client.Photon;
using HarmonyLib;
using Newtonsoft.Json;
using Photon.Pun;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zorro.Core;

namespace PlantholderOverhaul {

      /// <summary>
      /// The plugin id, display name and version in this attribute are repeated by Id, Name and
      /// Version below, so a change to one has to be copied to the others.
      /// </summary>
      [BepInPlugin(Id, "Plantholder Overhaul", "0.1.9")]
      public class Plugin : BaseUnityPlugin {
            // Unique ID of the plugin
            public const string Id = "Ralrato.PlantholderOverhaul";

            // Reference to the Patcher
            private static Harmony _harmony = new Harmony(Name);

            // Logger of the plugin
            internal new static ManualLogSource Log { get; private set; } = null;

            // Position of the Plantholder in world space
            public static Vector3 SpawnPosition = new Vector3(0f, 0f, 0f);

            // Materials, prefabs from the game
            public static Dictionary<string, Material> Materials = new Dictionary<string, Material>() {
                    { "M_SaltRock" , null },
                    { "M_RedRock" , null },
                    { "M_BlueRock" , null },
                    { "M_RealSaltRock" , null },
                    { "M_RealSaltRock_Dolo" , null },
                    { "M_Urchin" , null },
                    { "M_Foliage_Beach Bark" , null },
                    { "M_Foliage_Beach Bark_Dark" , null },
                    { "M_Rock" , null },
                    { "M_GiantTree" , null },
                    { "M_SporeShroomPoison" , null },
                    { "M_SporeShroomExplo" , null },
                    { "M_FoliagePack TreeLeaves 1" , null },
                    { "M_FoliagePack TreeLeaves 2" , null },
                    { "M_Foliage_Palmtree 1" , null },
                    { "M_Foliage_Palmtree 5" , null },
                    { "M_Foliage_Bush 2" , null },
                    { "M_Foliage_Bush 3" , null },
                    { "M_Thorns 2" , null },
                    { "M_Foliage Monstera" , null },
                    { "M_Foliage Monstera 1" , null },
                    { "M_Foliage Generic" , null },
                    { "M_SporeShroomPoison_Ivy" , null },
                    { "M_FoliagePack TreeLeaves 1_Ivy" , null },
                    { "M_FoliagePack TreeLeaves 2_Ivy" , null },
                    { "M_Foliage_PalmtreeLeaf_Ivy" , null },
                    { "M_Foliage_Bush_Ivy_1" , null },
                    { "M_Foliage_Bush_Ivy_2" , null },
                    { "M_Thorns_Ivy_2" , null },
                    { "M_Foliage Ivy" , null },
                    { "M_FoliagePack TreeLeaves 1_Bomb" , null },
                    { "M_FoliagePack TreeLeaves 2_Bomb" , null },
                    { "M_Forest_rock" , null },
                    { "M_Foliage Pine" , null },
                    { "M_Foliage Pine 4" , null },
                    { "M_Foliage Pine 5" , null },
                    { "M_MushroomBase" , null },
                    { "M_Water_forest" , null },
                    { "M_Water_forest 1" , null },
                    { "Mushroom Skirt" , null },
                    { "Mushroom Skirt_Evil" , null },
                    { "M_Rock_ice" , null },
                    { "M_Foliage_DeadBranch" , null },
                    { "M_Rock_peak Snow" , null },
                    { "M_Rock_ice_Cold" , null },
                    { "M_NapBerry 1" , null },
                    { "M_DesertSand" , null },
                    { "M_Lava" , null },
                    { "M_Rock_Volcano" , null },
                    { "M_Rock_Volcano_Hot" , null },
                    { "M_SwampRock_Swampy" , null },
                    { "M_SwampRock_Swampy_1" , null },
                    { "M_SwampRock_Swampy_2" , null },
                    { "M_Petrified_Stone_Char" , null },
                    { "M_Water_swamp" , null },
                    { "FogSurface" , null },
                    { "M_temple_stone_Dagger" , null },
                    { "Tarnished Gold Carving" , null },
                    { "M_temple_stone_Citadel" , null },
                    { "EyesGlow" , null },
                    { "M_RopeBridgeWood" , null },
                    { "M_Willow_Swamp" , null }
            };
            /// <summary>
            /// Filled only by ProcessMaterials. It is keyed by the plain source name, such as
            /// "M_Rock", plus three extra keys made from M_Rock. A material missing from Materials
            /// gets no entry here.
            /// </summary>
            public static Dictionary<string, Material> ProcessedMaterials = new Dictionary<string, Material>();
            /// <summary>
            /// Keys are exact root object names that LoadAllPrefabs searches for. Each value stays
            /// null until that search or a Resources.Load fills it. LoadAllPrefabs also adds nine
            /// item keys that are not listed here.
            /// </summary>
            public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>() {
                    { "Bl_Rock39", null },
                    { "Plane", null },
                    { "Rock_Lil.001", null },
                    { "Rock_Lil.002", null },
                    { "Rock_Hold2", null },
                    { "Rock_Round", null },
                    { "Rock_Round.002", null },
                    { "Rock_Round.007", null },
                    { "Rock_Round.008", null },
                    { "Rock_Round.010", null },
                    { "Rock_Round2", null },
                    { "Rock_Round11", null },
                    { "Rock_Round12", null },
                    { "RockFinal", null },
                    { "berrybush Variant", null },
                    { "Basalt Cluster" , null },
                    { "Basalt Cluster 02" , null },
                    { "Basalt Column Fixed Variant" , null },
                    { "SlipperyJellyfish", null },
                    { "Urch", null },
                    { "berrybush Beach", null },
                    { "Driftwood", null },
                    { "Shell Big", null },
                    { "Shell Small", null },
                    { "Dolo", null },
                    { "ErikTower", null },
                    { "CliffPillar", null },
                    { "Pillar", null },
                    { "Jungle_SporeMushroom", null },
                    { "Jungle_SporeMushroomExplo", null },
                    { "Jungle_Monstera", null },
                    { "Jungle_Monstera_Thick", null },
                    { "Jungle_Aleo", null },
                    { "Jungle_PoisonIvy", null },
                    { "Jungle_SharpPlant", null },
                    { "Jungle_MiniBanana", null },
                    { "Jungle_Thorns", null },
                    { "Jungle_Thorns_Nice", null },
                    { "Jungle_GiantTree 1", null },
                    { "Jungle_Willow_Big", null },
                    { "Jungle_Willow_Medium", null },
                    { "Jungle_Willow_Small", null },
                    { "Jungle_Willow_Tall", null },
                    { "Jungle_PalmTree_Crook", null },
                    { "Jungle_PalmTree_Thin", null },
                    { "Jungle_PalmTree_Thick", null },
                    { "Forest Cave Safe", null },
                    { "Forest_SporeFungus", null },
                    { "Forest Roots", null },
                    { "Funky Mushroom Spawner", null },
                    { "Beetle", null },
                    { "Fern", null },
                    { "Fern Old", null },
                    { "Hanging Moss", null },
                    { "Redwood", null },
                    { "Redwood Massive", null },
                    { "Redwood Trunk", null },
                    { "Redwood Trunk Holow", null },
                    { "Mushroom tree Dome Variant", null },
                    { "Mushroom tree Flat", null },
                    { "Mushroom tree Flat tall", null },
                    { "Mushroom tree Dome Evil Variant", null },
                    { "Mushroom tree Flat_Evil Variant", null },
                    { "Mushroom tree Flat tall_Evil Variant", null },
                    { "Mushroom tree Spore Cloud", null },
                    { "Mushroom tree Round Variant", null },
                    { "ShelfShroomPrePlaced_Mega Variant", null },
                    { "RockCold", null },
                    { "Spike", null },
                    { "Geyser", null },
                    { "Onsen", null },
                    { "ShakyIcicleIce", null },
                    { "LavaRiver Variant_NoLight", null },
                    { "FlashPlant", null },
                    { "NapBerrySpawn", null },
                    { "Ice_Horsetail", null },
                    { "Ice_DeadTree", null },
                    { "Ice_DeadShrub 1", null },
                    { "Ice_DeadShrub 2", null },
                    { "Ice_DeadShrub 3", null },
                    { "Ice_Pine 1", null },
                    { "Ice_Pine 2", null },
                    { "Ice_Pine 3", null },
                    { "Desert_Rock 1", null },
                    { "Desert_Rock 2", null },
                    { "Desert_Rock 3", null },
                    { "Desert_Rock 3_E", null },
                    { "Desert_Rock 4", null },
                    { "Desert_Rock 5", null },
                    { "Desert_Rock 6", null },
                    { "Cactus Ball Base", null },
                    { "cactus flower", null },
                    { "FakeCactusBall", null },
                    { "Short Cactus", null },
                    { "Short Cactus Variant_Dry", null },
                    { "Tall Cactus", null },
                    { "Tall Cactus Variant_Dry", null },
                    { "Dynamite", null },
                    { "Tornado", null },
                    { "Scorpion", null },
                    { "tumbleweed", null },
                    { "LavaPillar", null },
                    { "LavaPillar2", null },
                    { "LavaPillar_Plartform", null },
                    { "LavaPillar_Tall", null },
                    { "LavaPillar_ExtraTall", null },
                    { "rock_Ring", null },
                    { "EggNest", null },
                    { "NestEgg", null },
                    { "Frozen Scout", null },
                    { "Frozen Scout Point", null },
                    { "RockFinal_Desert", null },
                    { "GhostBall", null },
                    { "RavenVoiceThief", null },
                    { "Fence Maze", null },
                    { "Fence Double", null },
                    { "Fence Short Wavy", null },
                    { "MangroveTree", null },
                    { "MangroveTreeBare", null },
                    { "lilypad", null },
                    { "VenusFlyTrap", null },
                    { "VenusLeaves", null },
                    { "Reed bundle", null },
                    { "Cattail Bunch", null },
                    { "Temple Floor Chunk", null },
                    { "Belltower", null },
                    { "Basalt Column fire Decoy", null },
                    { "Signpost", null },
                    { "Temple Floor bridge", null },
                    { "Temple Floor stair", null },
                    { "TempleWall Chunk", null }
            };
            /// <summary>
            /// DestroySpawnedInstances destroys every entry and then empties the list, so any
            /// object added here is removed on the next cleanup.
            /// </summary>
            public static List<GameObject> spawnedInstances = new List<GameObject>();

            // All data about maps
            public static FullGameData maps_data = new FullGameData();

            // Translations for the plugin
            public static Dictionary<string, List<string>> translations = new Dictionary<string, List<string>>();

            /// <summary>
            /// Uses the level service's CurrentLevelIndex plus the debug offset as the biome index,
            /// then remaps the result through CorrectTheBiomesIDs.
            /// </summary>
            public static string GetTodaysBiomes() {
                  // Getting the refference to an instance of NextLevelService
                  NextLevelService nextLevelService = GameHandler.GetService<NextLevelService>();
                  // A count mismatch only logs a warning; it never stops the lookup. Equal counts
                  // pass, and so does one biome ID fewer than scene paths. With 6 scenes, 6 or 5
                  // biome IDs pass and 4 warns.
                  if (MapBaker.Instance.BiomeIDs.Count != MapBaker.Instance.ScenePaths.Length && MapBaker.Instance.BiomeIDs.Count + 1 != MapBaker.Instance.ScenePaths.Length) {
                        Log.LogWarning("Biome IDs count does not match the levels count, today's biomes may be wrong!");
                  }
                  // The same index offset is used in GetTodaysMap, so both helpers point at the
                  // same level when the two service indexes match.
                  return CorrectTheBiomesIDs(MapBaker.Instance.GetBiomeID(nextLevelService.Data.Value.CurrentLevelIndex + NextLevelService.debugLevelIndexOffset));
            }

            /// <summary>
            /// Reads MapBaker's scene list directly and turns a level index into a bare scene name.
            /// The index wraps with the remainder operator, so with 7 scene paths index 9 reads
            /// entry 2. An empty list returns an empty string, which GetTodaysMap replaces with
            /// "WilIsland".
            /// </summary>
            [Tooltip("Метод для обхода патчей MorePeak, ломающие логику его работы")]
            public static string MapBakerGetLevel(int levelIndex) {
                  // if there are no levels, we test things out - load WilIsland then
                  if (MapBaker.Instance.ScenePaths.Length == 0) {
                        Debug.LogError("No levels found, using WilIsland...");
                        return "";
                  }
                  levelIndex %= MapBaker.Instance.ScenePaths.Length;
                  // Keeps only the file name of the scene path and removes its extension, so the
                  // name can be compared with the entries from GetAllMaps.
                  string map_name = PathUtil.WithoutExtensions(PathUtil.GetFileName(MapBaker.Instance.ScenePaths[levelIndex]));
                  return map_name;
            }

            public static string GetTodaysMap() {
                  // Unlike GetTodaysBiomes, this takes NextLevelIndexOrFallback as its base index.
                  int current_level_index = GameHandler.GetService<NextLevelService>().NextLevelIndexOrFallback;
                  string map = MapBakerGetLevel(current_level_index + NextLevelService.debugLevelIndexOffset);
                  // The empty string returned for an empty scene list becomes "WilIsland" here;
                  // the map name is never empty.
                  if (string.IsNullOrEmpty(map)) {
                        map = "WilIsland";
                  }
                  return map;
            }

            /// <summary>
            /// Returns the raw service index, without the debug offset that GetTodaysMap adds.
            /// </summary>
            public static int GetTodaysMapIndex() {
                  return GameHandler.GetService<NextLevelService>().NextLevelIndexOrFallback;
            }

            /// <summary>
            /// Builds names the same way as MapBakerGetLevel and in ScenePaths order, so a name's
            /// position here is the index that GetBiomeID expects.
            /// </summary>
            public static string[] GetAllMaps() {
                  List<string> result = new List<string>();

                  foreach (string path in MapBaker.Instance.ScenePaths) {
                        result.Add(PathUtil.WithoutExtensions(PathUtil.GetFileName(path)));
                  }

                  return result.ToArray();
            }

            public static string GetMapsBiomes(string map) {
                  // Same tolerance as in GetTodaysBiomes: equal counts, or one biome ID fewer than
                  // scenes, raise no warning.
                  if (MapBaker.Instance.BiomeIDs.Count != MapBaker.Instance.ScenePaths.Length && MapBaker.Instance.BiomeIDs.Count + 1 != MapBaker.Instance.ScenePaths.Length) {
                        Log.LogWarning("Biome IDs count does not match the levels count, biomes may be wrong for \"" + map + "\"!");
                  }
                  // The map's position in GetAllMaps is used as the biome index, and the result is
                  // remapped like today's biomes.
                  return CorrectTheBiomesIDs(MapBaker.Instance.GetBiomeID(GetAllMaps().IndexOf(map)));
            }

            /// <summary>
            /// Built once from Application.version with a "v" prefix and then reused. LoadMapData
            /// and SaveMapData use it both as the GameVersions key and in the user file name, which
            /// keeps each game version's data apart.
            /// </summary>
            private static string gamever;
            public static string GetGameVersion() {
                  // used to keep maps data apart across the game updates
                  if (gamever == null) {
                        gamever = "v" + Application.version;
                  }
                  return gamever;
            }

            // Constructor
            public Plugin() {

            }

            // Awake is called when the plugin is created
            private void Awake() {
                  // Set first, because every later step, including the early return for a second
                  // instance, logs through this static property.
                  Log = Logger;

                  Log.LogInfo($"Plugin {Name} is loading...");

                  // Checking if the plugin is hot-reloaded
                  // this caused epic bugs with crashing the game
                  // so decided to disable hot-reloading at all (even though it's really useful)
                  Plugin[] objectsOfType = FindObjectsByType<Plugin>(FindObjectsSortMode.None);
                  // If a second Plugin instance exists, it returns before binding configs,
                  // patching, loading data or subscribing to events, so only the first instance's
                  // setup is in effect.
                  if (objectsOfType.Length > 1) {
                        Log.LogError("Note that hot-reloading this plugin can break things! Consider restarting the game.");
                        return;
                  }

                  // Load the configs
                  cfg_collectBiomeData = Config.Bind("Plantholder Overhaul", "Collect biome data", true, I18n.tr(I18n.cfg_collectTip));
                  // Entries are stored in static fields so other code can read the current values;
                  // all of them live in the "Plantholder Overhaul" config section.
                  cfg_collectBiomeData_forced = Config.Bind("Plantholder Overhaul", "Force collect biome data", false, "true - collect all biome data on game startup no matter what");
                  cfg_syncMap = Config.Bind("Plantholder Overhaul", "Sync displayed map with the host", true, "true - mod will automatically switch your displayed map to the host's displayed map");
                  cfg_allowInteractOthers = Config.Bind("Plantholder Overhaul", "Allow other players to interact with your touchscreen menu", true, "true - if you are the host, players with this mod can switch your displayed map on touchscreen menu");

                  // Patch the game
                  _harmony.PatchAll();

                  // Load translations from embedded resource
                  Assembly assembly = Assembly.GetExecutingAssembly();
                  var resourceName = "translations.json";
                  // Single throws if no embedded resource name, or more than one, ends with
                  // "translations.json", and Awake then stops at this point.
                  var resourcePath = assembly.GetManifestResourceNames()
                        .Single(str => str.EndsWith(resourceName));
                  using (var stream = assembly.GetManifestResourceStream(resourcePath))
                  using (StreamReader reader = new StreamReader(stream)) {
                        var json = reader.ReadToEnd();
                        // Each key maps to a list of strings, one per language, with the first
                        // taken as English by LoadLocalizedText. They reach the game's table only
                        // when LoadLocalizedText runs.
                        var data = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(json);
                        if (data != null) {
                              translations = data;
                        } else {
                              Log.LogError("Failed to read translations data from embedded resources.");
                        }
                  }

                  // Load the map data
                  LoadMapData();

                  // Bind to OnSceneLoad for loading a town
                  SceneManager.sceneLoaded += CustomGameLoader.AnalyzeLevelOnSceneLoad;
                  // Two scene-load handlers are added in this order, so both run on every loaded
                  // scene.
                  SceneManager.sceneLoaded += AirportPatcher.OnSceneLoad;

                  // Bind to get notifications from other users with the mod
                  PhotonNetwork.NetworkingClient.EventReceived += AirportPatcher.EventCallback;

                  // Let other players know that we have the mod
                  SetCustomProperty();

                  // Plugin startup logic
                  Log.LogInfo($"Plugin {Name} is loaded!");
            }
            /// <summary>
            /// The key check only logs; the property is written again every time, so a repeat call
            /// just refreshes the version value.
            /// </summary>
            public static void SetCustomProperty() {
                  Hashtable value;
                  if (PhotonNetwork.LocalPlayer.CustomProperties.ContainsKey("PlantholderOverhaul")) {
                        Log.LogDebug("Custom property already set");
                  }
                  value = new Hashtable {
                                { "PlantholderOverhaul", Version }
                        };
                  PhotonNetwork.LocalPlayer.SetCustomProperties(value);
            }
            /// <summary>
            /// Order matters: ProcessMaterials copies what LoadAllMaterials found, so materials
            /// must be loaded before processing. Every loader searches objects already in memory,
            /// so calling this too early leaves entries null and logs warnings.
            /// </summary>
            public static void Init() {
                  CreateLightmapTexture();
                  LoadAllPrefabs();
                  LoadAllMaterials();
                  LoadFont();
                  ProcessMaterials();
            }

            private void OnDestroy() {
                  // Removes only the Harmony patches; the scene and Photon handlers added in Awake
                  // stay subscribed.
                  _harmony.UnpatchSelf();

                  Log.LogInfo($"Plugin {Name} is unloaded!");
            }

            /// <summary>
            /// A 4x4x4 RGBAHalf volume, 64 texels, each set to a dim grey (0.02) with alpha 0.5.
            /// ProcessMaterials assigns it as _LightMap on the listed materials.
            /// </summary>
            public static Texture3D _customLightMap;
            private static void CreateLightmapTexture() {
                  // Settings
                  int textureSize = 4;
                  TextureFormat format = TextureFormat.RGBAHalf;

                  // Initialization
                  Texture3D customTexture = new Texture3D(textureSize, textureSize, textureSize, format, false);

                  // Fill with a dim color
                  Color[] pixels = new Color[textureSize * textureSize * textureSize];
                  for (int i = 0; i < pixels.Length; i++) {
                        pixels[i] = new Color(0.02f, 0.02f, 0.02f, 0.5f);
                  }
                  // SetPixels only fills the CPU copy; Apply below uploads it, and without that
                  // step the texture would not show these values.
                  customTexture.SetPixels(pixels);

                  // Applying
                  customTexture.Apply();

                  _customLightMap = customTexture;
            }

            // Load the game's prefabs, store it in var
            private static void LoadAllPrefabs() {
                  // FindObjectsOfTypeAll also returns assets and inactive objects. Keeping only
                  // root objects whose scene is not valid selects prefab assets rather than copies
                  // placed in a loaded scene. If several assets share a name, the last one in the
                  // array wins.
                  GameObject[] objects = Resources.FindObjectsOfTypeAll<GameObject>();
                  foreach (GameObject obj in objects) {
                        foreach (string key in Prefabs.Keys) {
                              if (key == obj.name && obj.transform.parent == null) {
                                    if (!obj.scene.IsValid()) {
                                          Prefabs[key] = obj;
                                          Log.LogDebug($"Prefab loaded: {key}");
                                          break;
                                    }
                              }
                        }
                  }

                  // These two are loaded by path whatever the search found. If Resources.Load
                  // finds nothing it returns null, which replaces any earlier match.
                  Prefabs["Tornado"] = Resources.Load<GameObject>("Tornado");
                  Prefabs["tumbleweed"] = Resources.Load<GameObject>("tumbleweed");

                  // These keys are not in the initializer and are added here by path. A missing
                  // one stays null and is reported below.
                  Prefabs["BingBong"] = Resources.Load<GameObject>("0_Items/BingBong");
                  Prefabs["Coconut"] = Resources.Load<GameObject>("0_Items/Item_Coconut");
                  Prefabs["EarlyWorm"] = Resources.Load<GameObject>("0_Items/EarlyWorm");
                  Prefabs["Frog"] = Resources.Load<GameObject>("0_Items/Frog");
                  Prefabs["RavenEgg"] = Resources.Load<GameObject>("0_Items/NestEgg_Raven");
                  Prefabs["Egg"] = Resources.Load<GameObject>("0_Items/Egg");
                  Prefabs["Idol"] = Resources.Load<GameObject>("0_Items/AncientIdol");
                  Prefabs["EggHalf1"] = Resources.Load<GameObject>("0_Items/EggHalf1");
                  Prefabs["EggHalf2"] = Resources.Load<GameObject>("0_Items/EggHalf2");

                  // Display the prefabs that are not loaded
                  foreach (KeyValuePair<string, GameObject> entry in Prefabs) {
                        // Missing prefabs only produce warnings, so callers must handle null
                        // values.
                        if (entry.Value == null) {
                              Log.LogWarning($"Prefab \"{entry.Key}\" is not loaded!");
                        }
                  }
            }

            // Load all of the required materials
            private static void LoadAllMaterials() {
                  // Get all of the matetials
                  Material[] objects = Resources.FindObjectsOfTypeAll<Material>();
                  // Materials are matched by name only, with no root or scene filter; the last
                  // same-named material found wins.
                  foreach (Material obj in objects) {
                        foreach (string key in Materials.Keys) {
                              if (key == obj.name) {
                                    Materials[key] = obj;
                                    Log.LogDebug($"Material loaded: {key}");
                                    break;
                              }
                        }
                  }

                  // Display the materials that are not loaded
                  foreach (KeyValuePair<string, Material> entry in Materials) {
                        // An unloaded material keeps a null value, and ProcessMaterials then skips
                        // it.
                        if (entry.Value == null) {
                              Log.LogWarning($"Material \"{entry.Key}\" is not loaded!");
                        }
                  }
            }

            // Create a processed materials from the known ones
            private static void ProcessMaterials() {
                  // Materials whose processed copy gets _customLightMap as its _LightMap texture.
                  List<string> materials_to_change_lightmap = new List<string>() {
                        "M_Rock_ice",
                        "M_Rock_ice_Cold",
                        "M_NapBerry 1"
                  };
                  // Materials whose processed copy has its wind sway cut to a tenth.
                  List<string> materials_to_change_vertexWindAmount = new List<string>() {
                        "M_Foliage_DeadBranch",
                        "M_Foliage Pine",
                        "M_Foliage Pine 4",
                        "M_Foliage Pine 5",
                        "M_Willow_Swamp"
                  };

                  // Check if the lightmap is null, reset it just in case!
                  if (_customLightMap == null) {
                        // Rebuilds the shared lightmap if it is missing, so the SetTexture call
                        // below never assigns null.
                        CreateLightmapTexture();
                  }

                  foreach (KeyValuePair<string, Material> entry in Materials) {
                        // Null entries are skipped, so a material that was not found has no key in
                        // ProcessedMaterials.
                        if (entry.Value != null) {
                              // The material's name equals its dictionary key, because
                              // LoadAllMaterials matched it by name.
                              string name = entry.Value.name;
                              // Make a copy
                              Material processed = Instantiate(Materials[name]);
                              // Instantiate already renames the copy. Lookups use the dictionary
                              // key, not this name.
                              processed.name += "_Processed";

                              // Checks the shader's vector properties first, so _VertexWindAmount
                              // is only read and set when the shader has it.
                              string[] properties = processed.GetPropertyNames(MaterialPropertyType.Vector);
                              foreach (string prop in properties) {
                                    if (prop == "_VertexWindAmount" && materials_to_change_vertexWindAmount.Contains(name)) {
                                          Vector4 val = processed.GetVector("_VertexWindAmount");
                                          // A listed copy that has _VertexWindAmount gets it scaled
                                          // to a tenth. For example, (1, 0.5, 0, 0) becomes (0.1,
                                          // 0.05, 0, 0).
                                          processed.SetVector("_VertexWindAmount", val * 0.1f);

                                          break;
                                    }
                              }

                              // Only the three listed names get the custom lightmap; every other
                              // copy keeps its own.
                              foreach (string mat in materials_to_change_lightmap) {
                                    if (name == mat) {
                                          processed.SetTexture("_LightMap", _customLightMap);
                                          break;
                                    }
                              }

                              // Create more materials from the copies
                              if (name == "M_Rock") {
                                    Material tropics = Instantiate(Materials["M_Rock"]);
                                    tropics.name = "M_Rock_Tropics_Processed";
                                    // Versions of the M_Rock material, but with the additional processing
                                    ProcessedMaterials["M_Rock_Tropics"] = tropics;

                                    Material tropics_ivy = Instantiate(Materials["M_Rock"]);
                                    tropics_ivy.name = "M_Rock_Tropics_Ivy_Processed";
                                    // The Vector4 values convert to Color, so the components are
                                    // RGBA; the 1.15 blue component lies above 1.
                                    tropics_ivy.SetColor("_Tint", new Vector4(0.65f, 0.45f, 1.15f, 1f));
                                    tropics_ivy.SetColor("_TopColor", new Vector4(0.46f, 0.41f, 0.39f, 1f));
                                    ProcessedMaterials["M_Rock_Tropics_Ivy"] = tropics_ivy;

                                    Material tropics_bombs = Instantiate(Materials["M_Rock"]);
                                    tropics_bombs.name = "M_Rock_Tropics_Bombs_Processed";
                                    tropics_bombs.SetColor("_TopColor", new Vector4(0.42f, 0.45f, 0.16f, 1f));
                                    ProcessedMaterials["M_Rock_Tropics_Bombs"] = tropics_bombs;

                              }
                              if (name == "M_Water_swamp") {
                                    // The swamp water copy gets a white _WaterTint and a new
                                    // primary colour with alpha 0.
                                    processed.SetVector("_WaterTint", new Vector4(1f, 1f, 1f, 1f));
                                    processed.SetVector("_WaterColorPrimary", new Vector4(0.75f, 0.4f, 1f, 0));
                              }

                              // Save the material in the dict
                              ProcessedMaterials[name] = processed;
                        }
                  }
            }
            // My attempts to find in-game fonts
            public static TMP_FontAsset Font;
            /// <summary>
            /// Tries the font used by the GUIManager hero day text first, then a loaded TMP font
            /// asset with a fixed name. If both fail it logs an error and Font keeps its previous
            /// value.
            /// </summary>
            private static void LoadFont() {
                  Log.LogDebug($"Trying to load the font...");
                  GameObject guimanager = GameObject.Find("GAME/GUIManager");
                  // Add text component
                  if (guimanager != null) {
                        GUIManager gui = guimanager.GetComponent<GUIManager>();
                        // A component from that object is used; when its font is null, the asset
                        // search below is tried.
                        Font = gui.heroDayText.font;

                        if (Font != null) {
                              Log.LogDebug("Loaded font from heroDayText.");
                              return;
                        }
                  }

                  TMP_FontAsset[] assets = Resources.FindObjectsOfTypeAll<TMP_FontAsset>();
                  foreach (TMP_FontAsset asset in assets) {
                        if (asset.name == "DarumaDropOne-Regular SDF") {
                              Log.LogDebug("Loaded font from TMP_FontAsset.");
                              Font = asset;
                              return;
                        }
                  }

                  Log.LogError("Failed to load the font!");
            }

            // Text in the world logic
            public static GameObject CreateTextInWorld(string text, Vector3 position, Transform parent = null) {
                  // The position is set in world space before parenting. SetParent below keeps the
                  // world position, so the text stays where it was placed.
                  GameObject textInstance = new GameObject("PO_TextInTheWorld") {
                        transform = {
                              position = position
                        }
                  };
                  if (parent != null) {
                        textInstance.transform.SetParent(parent);
                  }

                  TextMeshPro textComponent = textInstance.AddComponent<TextMeshPro>();
                  textComponent.text = text;
                  // Uses the font from LoadFont, so text made before Init runs gets whatever Font
                  // holds at that moment.
                  textComponent.font = Font;
                  textComponent.alignment = TextAlignmentOptions.Center;
                  // These values seems to suit this font
                  textComponent.fontSize = 2;
                  textComponent.color = Color.white;

                  textComponent.outlineWidth = 0.05f;
                  textComponent.lineSpacing = -20;

                  return textInstance;
            }

            // Localized text
            public static string GetText(string key, params object[] args) {
                  // Keys are prefixed with "Mod_", the plugin name and "_", then uppercased, so
                  // "Title" becomes "MOD_PLANTHOLDER OVERHAUL_TITLE". The args fill {0}, {1} and
                  // so on in the localized text.
                  return string.Format(LocalizedText.GetText(("Mod_" + Name + "_" + key).ToUpper(), true), args);
            }

            public static bool GetTextExistence(string key) {
                  // Builds the same prefixed, uppercased key as GetText and checks the game's
                  // table for it.
                  return LocalizedText.mainTable.ContainsKey(("Mod_" + Name + "_" + key).ToUpper());
            }

            // Add mod localization to the table on the start
            private static bool is_localized = false;
            /// <summary>
            /// Runs once; is_localized makes later calls return early, and null translations are
            /// ignored.
            /// </summary>
            public static void LoadLocalizedText() {
                  if (translations == null || is_localized) {
                        return;
                  }
                  Plugin.Log.LogDebug("Adding localized text...");

                  foreach (KeyValuePair<string, List<string>> entry in translations) {
                        // if text is missing for some language, copy the English text
                        List<string> list = entry.Value;
                        // The first entry is the fallback, so each key needs at least one string.
                        // ["Map", "", "Carte"] becomes ["Map", "Map", "Carte"].
                        var firstValue = list[0];
                        list = list.Select(x => string.IsNullOrEmpty(x) ? firstValue : x).ToList();

                        // The key is built like in GetText, so a translations.json key can be read
                        // back through GetText.
                        var key = ("Mod_" + Name + "_" + entry.Key).ToUpper();
                        // Overwrite or add the dictionary entry
                        if (LocalizedText.mainTable.ContainsKey(key)) {
                              LocalizedText.mainTable[key] = list;
                        } else {
                              LocalizedText.mainTable.Add(key, list);
                        }
                  }
                  Plugin.Log.LogDebug("Localized text added.");
                  is_localized = true;
            }

            // Loading data about maps from embedded file and user file
            public static void LoadMapData() {
                  Assembly assembly = Assembly.GetExecutingAssembly();
                  // Called before the embedded read so the same version key is used for the new
                  // entry and the user file name.
                  var gamever = GetGameVersion();

                  // Load the default data (prefilled)
                  var resourceName = "maps_data.json";
                  var resourcePath = assembly.GetManifestResourceNames()
                        .Single(str => str.EndsWith(resourceName));
                  using (var stream = assembly.GetManifestResourceStream(resourcePath))
                  using (StreamReader reader = new StreamReader(stream)) {
                        var json = reader.ReadToEnd();
                        var data = JsonConvert.DeserializeObject<FullGameData>(json);
                        if (data != null) {
                              // The embedded data replaces all of maps_data, including every game
                              // version it holds.
                              maps_data = data;
                        } else {
                              Log.LogError("Failed to read map data from embedded resources.");
                              // On a failed read, maps_data keeps its previous contents and no
                              // user data is merged.
                              return; // assume that we could not read the required file
                        }
                  }
                  if (maps_data == null) {
                        maps_data = new FullGameData();
                  }
                  // Makes sure the current version has an entry, so the merge below and
                  // SaveMapData can index it.
                  if (!maps_data.GameVersions.ContainsKey(gamever)) {
                        maps_data.GameVersions.TryAdd(gamever, new MapsInfo());
                  }

                  // Load the map_data that could be changed by the user
                  // Combine both the default data and user data
                  var path = Path.Combine(Paths.ConfigPath, Id, $"map_info_{gamever}.json");
                  if (!File.Exists(path)) {
                        Log.LogWarning($"can't find user map data.");
                        return;
                  }
                  // A read or parse error is logged and leaves the embedded data as it is.
                  MapsInfo? userData;
                  try {
                        var text = File.ReadAllText(path);
                        userData = JsonConvert.DeserializeObject<MapsInfo>(text);
                  } catch (Exception ex) {
                        Debug.LogError($"can't load user map data: {ex.Message}");
                        return;
                  }
                  if (userData != null) {
                        // User maps replace embedded maps with the same key and add new ones;
                        // embedded maps that the user file lacks stay.
                        foreach (KeyValuePair<string, MapInfo> map_entry in userData.Maps) {
                              maps_data.GameVersions[gamever].Maps[map_entry.Key] = map_entry.Value;
                        }
                  }
            }

            // Saving the data to the user file
            public static void SaveMapData() {
                  // Writes only the current version's MapsInfo, the same shape LoadMapData reads
                  // back from this path.
                  var path = Path.Combine(Paths.ConfigPath, Id, $"map_info_{GetGameVersion()}.json");
                  try {
                        string? dir = Path.GetDirectoryName(path);
                        // The folder is created on first save, since LoadMapData only reads and
                        // never creates it.
                        if (!Directory.Exists(dir)) {
                              Directory.CreateDirectory(dir);
                        }
                        // If the current version has no GameVersions entry, this throws; the catch
                        // below logs it and nothing is written.
                        var jsonString = JsonConvert.SerializeObject(maps_data.GameVersions[GetGameVersion()], Formatting.Indented);
                        File.WriteAllText(path, jsonString);
                  } catch (Exception ex) {
                        Log.LogError($"can't save map data: {ex.Message}");
                  }
            }

            // Destroy all the objects spawned by the plugin
            public static void DestroySpawnedInstances() {
                  foreach (GameObject instance in spawnedInstances) {
                        // Entries already destroyed elsewhere compare equal to null in Unity and
                        // are skipped. Destroy takes effect at the end of the frame.
                        if (instance != null) {
                              Destroy(instance);
                        }
                  }
                  // The list is cleared even though destruction is deferred, so it never keeps
                  // references to objects being destroyed.
                  spawnedInstances.Clear();
            }

            // Public variables and methods
            public static string Name {
                  get {
                        return "Plantholder Overhaul";
                  }
            }

            public static string Version {
                  get {
                        // This version string is what SetCustomProperty shares with other players.
                        return "0.1.9";
                  }
            }

            public static bool is_startup = false;
            public static bool is_initialized = false;

            // Config
            public static ConfigEntry<bool> cfg_collectBiomeData;
            public static ConfigEntry<bool> cfg_collectBiomeData_forced;
            public static ConfigEntry<bool> cfg_syncMap;
            public static ConfigEntry<bool> cfg_allowInteractOthers;

            // Biomes 
            public static string CorrectTheBiomesIDs(string biomes) {
                  // Remaps only the fourth character: 'C' becomes 'V' and 'S' becomes 'C'; any
                  // other character is kept. The swaps do not chain, so "ABCS" becomes "ABCC", not
                  // "ABCV". A string shorter than four characters throws.
                  char[] array = biomes.ToCharArray();
                  if (array[3] == 'C') {
                        array[3] = 'V';
                  } else if (array[3] == 'S') {
                        array[3] = 'C';
                  }
                  return new string(array);
            }
      }
}
