/*
 * Sets up a mod layer on the Airport scene each time a scene loads. OnSceneLoad first clears every
 * cached reference and flag, then, for the Airport only, runs ValidateAirport (which also caches
 * the scene objects it finds), PatchAirport, CreateMenu and SwitchBiomes, in that order.
 * TurnThePage steps the selected level with wraparound and switches biomes. When map sync is on
 * and a modded master client is present, TurnThePage instead sends the request to the master
 * through Photon event 199. EventCallback receives those events and applies level changes from the
 * master, or from other players if the master allows it.
 */
using TMPro;
using UnityEngine;
using Zorro.Core;
using PlantholderOverhaul.InGameUI;
using static PlantholderOverhaul.Plugin;
using UnityEngine.SceneManagement;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using pworld.Scripts.Extensions;
using static pworld.Scripts.Extensions.ExtTransform;

namespace PlantholderOverhaul {
    partial class AirportPatcher {
        /// <summary>
        /// Menu component built by CreateMenu under the container below; reset to null on every
        /// scene load.
        /// </summary>
        public static MenuManager menu = null;
        /// <summary>
        /// Container for the mod's objects, recreated on every scene load, including non-Airport
        /// scenes. CreateMenu parents the menu to it.
        /// </summary>
        public static GameObject plantholder_overhaul;
        /// <summary>
        /// The four planter roots are found and cached by ValidateAirport; validation fails if any
        /// stays null.
        /// </summary>
        public static GameObject plantholder_TR_root;
        public static GameObject plantholder_AM_root;
        public static GameObject plantholder_VC_root;
        public static GameObject plantholder_S_root;
        public static GameObject plantholder_TR;
        public static GameObject plantholder_AM;
        public static GameObject plantholder_VC;
        public static GameObject plantholder_S;
        /// <summary>
        /// Cached by ValidateAirport from the Vegetation sibling "Misc".
        /// </summary>
        public static GameObject trash_1_4;
        /// <summary>
        /// Cached by ValidateAirport; it is a direct child of "Map", not of "BL_Airport".
        /// </summary>
        public static GameObject board;
        public static GameObject text_TR;
        public static GameObject text_AM;
        public static GameObject text_VC;
        public static GameObject text_S;

        /// <summary>
        /// Its signature matches Unity's sceneLoaded callback. The reset runs before the scene name
        /// check, so references into the previous scene never survive a load.
        /// </summary>
        public static void OnSceneLoad(Scene scene, LoadSceneMode mode) {
            AirportPatcher.menu = null;
            AirportPatcher.plantholder_TR_root = null;
            AirportPatcher.plantholder_AM_root = null;
            AirportPatcher.plantholder_VC_root = null;
            AirportPatcher.plantholder_S_root = null;
            AirportPatcher.plantholder_TR = null;
            AirportPatcher.plantholder_AM = null;
            AirportPatcher.plantholder_VC = null;
            AirportPatcher.plantholder_S = null;
            AirportPatcher.trash_1_4 = null;
            AirportPatcher.board = null;
            AirportPatcher.text_TR = null;
            AirportPatcher.text_AM = null;
            AirportPatcher.text_VC = null;
            AirportPatcher.text_S = null;
            AirportPatcher.plantholder_overhaul = new GameObject("Plantholder Overhaul");
            AirportPatcher.validated = false;
            AirportPatcher.patched = false;
            AirportPatcher.gbs.Clear();
            Plugin.DestroySpawnedInstances();

            // Other scenes stop here with everything cleared and a fresh, empty container.
            if (scene.name != "Airport")
                return;

            Log.LogInfo("Validating Airport...");
            // Validation must come before patching because it fills the root fields that the null
            // check inside it depends on.
            AirportPatcher.validated = AirportPatcher.ValidateAirport(scene);
            if (!AirportPatcher.validated)
                throw new System.Exception("Can't validate the Airport: the mod is outdated or there is a mod that changes airport!");

            Log.LogInfo("Patching Airport...");
            AirportPatcher.patched = AirportPatcher.PatchAirport(scene);
            if (!AirportPatcher.patched) {
                // Removes whatever the failed patch had already spawned before reporting the
                // error.
                Plugin.DestroySpawnedInstances();
                throw new System.Exception("Can't patch the Airport: something is broken");
            }

            Log.LogInfo("Creating menu...");
            CreateMenu();


            // The day's map chooses the starting biomes, and CreateMenu's starting level index is
            // derived from the day as well.
            string map = Plugin.GetTodaysMap();
            Log.LogInfo($"Switching biomes to {map}...");
            SwitchBiomes(map);
            Log.LogInfo("Done.");
        }

        public static void CreateMenu() {
            if (AirportPatcher.plantholder_overhaul == null)
                return;

            GameObject root = new GameObject("Menu");
            root.transform.parent = AirportPatcher.plantholder_overhaul.transform;
            AirportPatcher.menu = root.AddComponent<MenuManager>();
            // The modulo keeps the day index within the baked scene list; for example, index 9
            // with 7 scene paths gives level 2.
            MenuManagerHelper.currentLevel = Plugin.GetTodaysMapIndex() % SingletonAsset<MapBaker>.Instance.ScenePaths.Length;

            // Each page is registered with its own update callback.
            GameObject mainPage = MenuBuilder.CreatePage(root, "MainPage", UpdAirportMenu);
            MenuBuilder.CreateText(mainPage, "sTitle", new Vector3(0f, 0f, 0f), TITLE, Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateText(mainPage, "sInfo", new Vector3(0f, -2.1f, 0f), "Current map: idk", Color.white, TextAlignmentOptions.TopLeft, 50f, 0.039f);
            // Every label is placed at the same x offset as the button created after it (-1.33, 0
            // or 1.33), so the label lines up with its button.
            MenuBuilder.CreateText(mainPage, "sSettings", new Vector3(-1.33f, -2.1f, 0f), "[Settings?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(mainPage, "bSettings", new Vector3(-1.33f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.blue, SetSettingsButton);
            MenuBuilder.CreateText(mainPage, "sPrev", new Vector3(0f, -2.1f, 0f), "[LevelPrev?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(mainPage, "bPrev", new Vector3(0f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.green, SetPrevButton);
            MenuBuilder.CreateText(mainPage, "sNext", new Vector3(1.33f, -2.1f, 0f), "[LevelNext?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(mainPage, "bNext", new Vector3(1.33f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.red, SetNextButton);

            GameObject settingsPage = MenuBuilder.CreatePage(root, "SettingsPage", UpdSettingsMenu);
            MenuBuilder.CreateText(settingsPage, "sTitle", new Vector3(0f, 0f, 0f), "Plantholder overhaul: Settings", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateText(settingsPage, "sConfigInfo", new Vector3(0f, -2.1f, 0f), "localization issue", Color.white, TextAlignmentOptions.TopLeft, 40f, 0.039f);
            MenuBuilder.CreateToggle(settingsPage, "tFeatureToggle", new Vector3(0f, -0.75f, 0f), new Vector3(4f, 2f, 0.2f), Color.gray, Color.green, false, SetMenuToggle);
            MenuBuilder.CreateText(settingsPage, "sBack", new Vector3(-1.33f, -2.1f, 0f), "[MenuBack?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(settingsPage, "bBack", new Vector3(-1.33f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.gray, SetBackButton);
            MenuBuilder.CreateText(settingsPage, "sPrev", new Vector3(0f, -2.1f, 0f), "[SettingPrev?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(settingsPage, "bSettingPrev", new Vector3(0f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.yellow, SetSettPrevButton);
            MenuBuilder.CreateText(settingsPage, "sNext", new Vector3(1.33f, -2.1f, 0f), "[SettingNext?]", Color.white, TextAlignmentOptions.Center, 20f);
            MenuBuilder.CreateButton(settingsPage, "bSettingNext", new Vector3(1.33f, -2f, 0f), new Vector3(1.33f, 0.5f, 0.2f), Color.magenta, SetSettNextButton);

            // The rotation and position place the whole menu at a fixed world spot in the Airport,
            // so both pages move together.
            root.transform.eulerAngles = new Vector3(0f, 270f, 0f);
            root.transform.position = new Vector3(-21.52f, 4.375f, 73.84f);
        }

        public static void TurnThePage(int amount, bool force = false) {
            // The payload layout [mod id, bus code, amount] is the one EventCallback reads as
            // o[0], o[1] and o[2].
            object[] data = new object[] { Plugin.Id, "TurnThePage", amount };
            // A request goes to the master only when it is not forced, sync is enabled, the local
            // player is not master and the master's custom properties contain the mod key.
            // Otherwise the change is applied locally.
            if (!force && (Plugin.cfg_syncMap?.Value ?? false) && !PhotonNetwork.LocalPlayer.IsMasterClient && PhotonNetwork.MasterClient.CustomProperties.ContainsKey("PlantholderOverhaul")) {
                PhotonNetwork.RaiseEvent(199, data, new RaiseEventOptions { Receivers = ReceiverGroup.MasterClient }, SendOptions.SendReliable);
                return;
            }

            // Wraparound: from level 0 with amount -1 the value becomes -1 and jumps to the last
            // map, and from the last map with +1 it jumps to 0. Any value outside the range goes
            // to the opposite end rather than by the remainder.
            MenuManagerHelper.currentLevel += amount;
            if (MenuManagerHelper.currentLevel < 0)
                MenuManagerHelper.currentLevel = GetAllMaps().Length - 1;
            else if (MenuManagerHelper.currentLevel > (GetAllMaps().Length - 1))
                MenuManagerHelper.currentLevel = 0;
            // Passing amount 0 just re-applies the current level, which is how EventCallback
            // forces a resync.
            SwitchBiomes(GetAllMaps()[MenuManagerHelper.currentLevel]);

            MenuManagerHelper.lastUpdate = -MenuManagerHelper.updateTreshold;
        }

        /// <summary>
        /// Handles incoming Photon events; anything other than code 199 carrying this mod's id is
        /// ignored.
        /// </summary>
        public static void EventCallback(EventData ed) {
            if (ed == null || ed.Code != 199)
                return;
            object[] o = ed.CustomData as object[];
            if (o == null || o.Length < 2)
                return;

            string buscode = o[1] as string;
            // Filters out other senders that also use code 199 but carry a different id.
            if (o[0] as string != Plugin.Id)
                return;

            if (buscode == "TurnThePage") {
                // The master honours requests from any player only when allowInteractOthers is
                // set. Otherwise only events sent by the master itself are applied. force keeps
                // the handled call from being sent on again.
                if ((PhotonNetwork.LocalPlayer.IsMasterClient && (Plugin.cfg_allowInteractOthers?.Value ?? false)) || ed.Sender == PhotonNetwork.MasterClient.ActorNumber)
                    TurnThePage((int)o[2], true);
            } else if (buscode == "IAmOnThePage") {
                // Level state is accepted only from the master client.
                if (ed.Sender != PhotonNetwork.MasterClient.ActorNumber)
                    return;
                // A missing config entry gives null, which is not equal to false, so sync
                // proceeds. TurnThePage instead treats a missing entry as off.
                if (Plugin.cfg_syncMap?.Value == false)
                    return;
                // Skips the biome switch when this client already shows the master's level.
                if (MenuManagerHelper.currentLevel == (int)o[2])
                    return;
                MenuManagerHelper.currentLevel = (int)o[2];
                // The level was assigned directly above, so amount 0 only switches biomes to it
                // and wraps it if it is out of range.
                TurnThePage(0, true);
            }
        }

        /// <summary>
        /// Walks the Airport hierarchy by exact object names and counts each match. Thirteen are
        /// expected: Map, BL_Airport, Vegetation, the four planters, Desert Tree,
        /// CurvedPlanter-Roots, Misc, Trash 1 (4), Flight Board (2) and the root Desert_Rock 9.
        /// </summary>
        public static bool ValidateAirport(Scene scene) {
            if (scene.name != "Airport")
                return false;

            // Duplicates count too, so an extra object with one of these names makes the total
            // differ from 13 just as a missing one does.
            int numberToMatch = 0;

            foreach (GameObject root in scene.GetRootGameObjects()) {
                if (root.name == "Map") {
                    numberToMatch++;
                    foreach (GameObject child in root.PGetChildGameObjects()) {
                        if (child.name == "BL_Airport") {
                            numberToMatch++;
                            foreach (GameObject child_child in child.PGetChildGameObjects()) {
                                if (child_child.name == "Vegetation") {
                                    numberToMatch++;
                                    foreach (GameObject child_child_child in child_child.PGetChildGameObjects()) {
                                        if (child_child_child.name == "Curved Planter") {
                                            numberToMatch++;
                                            // Fields are assigned during the walk, so they can
                                            // stay set even when the count check later returns
                                            // false.
                                            AirportPatcher.plantholder_AM_root = child_child_child;
                                            foreach (GameObject child_child_child_child in child_child_child.PGetChildGameObjects()) {
                                                if (child_child_child_child.name == "Desert Tree") {
                                                    numberToMatch++;
                                                }
                                            }
                                        }
                                        if (child_child_child.name == "Curved Planter (1)") {
                                            numberToMatch++;
                                            AirportPatcher.plantholder_TR_root = child_child_child;
                                            foreach (GameObject child_child_child_child in child_child_child.PGetChildGameObjects()) {
                                                // Only counted, not cached; it is part of the
                                                // expected hierarchy.
                                                if (child_child_child_child.name == "CurvedPlanter-Roots") {
                                                    numberToMatch++;
                                                }
                                            }
                                        }
                                        if (child_child_child.name == "Planter") {
                                            numberToMatch++;
                                            AirportPatcher.plantholder_VC_root = child_child_child;
                                        }
                                        if (child_child_child.name == "Planter (2)") {
                                            numberToMatch++;
                                            AirportPatcher.plantholder_S_root = child_child_child;
                                        }
                                    }
                                    continue;
                                }

                                if (child_child.name == "Misc") {
                                    numberToMatch++;
                                    foreach (GameObject child_child_child in child_child.PGetChildGameObjects()) {
                                        if (child_child_child.name == "Trash 1 (4)") {
                                            numberToMatch++;
                                            AirportPatcher.trash_1_4 = child_child_child;
                                        }
                                    }
                                }

                            }
                            continue;
                        }
                        if (child.name == "Flight Board (2)") {
                            AirportPatcher.board = child;
                            numberToMatch++;
                        }
                    }
                    continue;
                }
                // A scene root beside "Map", counted only as a marker of the expected scene
                // layout.
                if (root.name == "Desert_Rock 9") {
                    numberToMatch++;
                }
            }

            // prevent issues with other mods
            if (numberToMatch != 13)
                return false;

            // prevent null-reference exceptions
            if (AirportPatcher.plantholder_AM_root == null || AirportPatcher.plantholder_TR_root == null || AirportPatcher.plantholder_VC_root == null || AirportPatcher.plantholder_S_root == null)
                return false;

            return true;
        }
    }
}
