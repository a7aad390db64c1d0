/*
 * Builds the text for the airport map page and the settings page of the in-game menu, wires the
 * menu buttons and toggle, and supplies small handlers that strip, disable or retexture scene
 * objects. The page code shares MenuManagerHelper's currentLevel, currentSetting, settings,
 * configs and lastUpdate fields. Button listeners move an index, and UpdAirportMenu and
 * UpdSettingsMenu read it to rebuild their text. Settings paging wraps around at both ends. Each
 * scene handler acts on the one component, GameObject or material array it is given, and several
 * swap in materials looked up by name in Plugin.ProcessedMaterials, so those keys must already be
 * filled.
 */
using HarmonyLib;
using pworld.Scripts.Extensions;
using UnityEngine;
using static UnityEngine.Object;
using PlantholderOverhaul.InGameUI;
using BepInEx.Configuration;
using System.Collections.Generic;
using static PlantholderOverhaul.Plugin;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Sirenix.Utilities;
using Photon.Pun;
using System;

namespace PlantholderOverhaul
{
    partial class AirportPatcher
    {
        /// <summary>
        /// Composes the map text for the entry at MenuManagerHelper.currentLevel in GetAllMaps().
        /// It starts with a header naming today's map and the shown map, then adds one block for
        /// each biome letter found in the map's BiomeString, then sets the page's button labels.
        /// </summary>
        public static void UpdAirportMenu(MenuPage page)
        {
            string text = "";
            string level = GetAllMaps()[MenuManagerHelper.currentLevel];
            text += $"{GetText("UI_TODAYS_MAP")}: {Plugin.GetTodaysMap()}, ";
            text += $"{GetText("UI_DISPLAYED_MAP")}: { level }\n";

            // Stored data for this game version is used when it has an entry for the level.
            // Otherwise a MapInfo is built from GetMapsBiomes(level) and the map is flagged
            // unknown, which later drops the tomb line and adds the visit hint.
            MapsInfo mapsInfo = maps_data.GameVersions[GetGameVersion()];
            MapInfo mapInfo = null;
            if (mapsInfo.Maps.ContainsKey(level))
            {
                mapInfo = mapsInfo.Maps[level];
            }
            bool unknown = false;
            if (mapInfo == null)
            {
                mapInfo = new MapInfo(GetMapsBiomes(level));
                unknown = true;
            }
            string shore = "";
            string trop = "";
            string landmark = "";
            string landmark2 = "";
            bool hasTombInfo = false;
            // Each biome letter fills one of four slots that are joined below, and letters sharing
            // a slot overwrite it in statement order. With both T and R only the Roots text shows,
            // with both A and M only the Mesa text, and ? wins over V and C.
            if (mapInfo.BiomeString.Contains("S")) shore = FormatBiomeText(GetBiomeTexts("Shore", "ffee60", "ccbf4e", mapInfo, true, true), ": ");
            if (mapInfo.BiomeString.Contains("T")) trop = FormatBiomeText(GetBiomeTexts("Tropics", "008040", "006633", mapInfo, true, true), ": ");
            if (mapInfo.BiomeString.Contains("R")) trop = FormatBiomeText(GetBiomeTexts("Roots", "66cc00", "4d9900", mapInfo, true, true), ": ");
            if (mapInfo.BiomeString.Contains("A")) landmark = FormatBiomeText(GetBiomeTexts("Alpine", "4de1ff", "33ddff", mapInfo, true, true), ": ");
            // Mesa is the only biome that marks a tomb line as possible.
            if (mapInfo.BiomeString.Contains("M")) { hasTombInfo = true; 
                landmark = FormatBiomeText(GetBiomeTexts("Mesa", "b38600", "997300", mapInfo, false, true), ": "); }
            // Volcano and Citadel are formatted with an empty separator, while the other biomes
            // use ": ".
            if (mapInfo.BiomeString.Contains("V")) landmark2 = FormatBiomeText(GetBiomeTexts("Volcano", "ff6640", "737373", mapInfo, false, false),"");
            if (mapInfo.BiomeString.Contains("C")) landmark2 = FormatBiomeText(GetBiomeTexts("Citadel", "a37ab8", "737373", mapInfo, false, false),"");
            if (mapInfo.BiomeString.Contains("?")) landmark2 = FormatBiomeText(GetBiomeTexts("Unknown", "ff00ff", "bf00bf", mapInfo, true, true), ": ");

            // The tomb line is added only when the map came from stored data, not for a MapInfo
            // built here from GetMapsBiomes. The open or closed word is wrapped in a green or
            // orange colour tag.
            if (hasTombInfo)
                if (!unknown)
                    landmark += $"\n" +
                        $"{GetText("MESA_TOMB")} " +
                        $"{(mapInfo.Mesa_IsTombOpen ? "<#7fff22>" + GetText("MESA_TOMB_OPEN") : "<#ff7f22>" + GetText("MESA_TOMB_CLOSED"))}" +
                        $"</color>";
            // Empty slots still add their newline, so this block always spans four lines, even for
            // a map with fewer biomes.
            text += shore + "\n"
                + trop + "\n"
                + landmark + "\n"
                + landmark2;
            if (unknown)
                text += $"\n<#ffff22>{GetText("UI_VISIT_LEVEL")}</color>\n";

            // The null-conditional skips a text entry whose value is null.
            page.texts["sInfo"]?.SetText(text);
            page.texts["sSettings"]?.SetText($"[{GetText("UI_SETTINGS")}]");
            page.texts["sPrev"]?.SetText($"[{GetText("UI_PREV")}]");
            page.texts["sNext"]?.SetText($"[{GetText("UI_NEXT")}]");
        }
        public static void SetSettingsButton(MenuButton btn)
        {
            // The press point is ignored and the shared menu switches to SettingsPage.
            btn.onPress.AddListener((Vector3 point) =>
            {

                menu.ShowPage("SettingsPage");
            });
        }
        public static void SetPrevButton(MenuButton btn)
        {
            // Steps the displayed map back by one through TurnThePage; the Next button below
            // passes +1 in the same way.
            btn.onPress.AddListener((Vector3 point) =>
            {
                TurnThePage(-1, false);
            });
        }
        public static void SetNextButton(MenuButton btn)
        {
            btn.onPress.AddListener((Vector3 point) =>
            {
                TurnThePage(+1, false);
            });
        }
        /// <summary>
        /// Rebuilds the page for MenuManagerHelper.currentSetting, reading its name, bool
        /// ConfigEntry and restart flag from three arrays that must share the same indexing. A null
        /// config returns early and leaves every page text as it was.
        /// </summary>
        public static void UpdSettingsMenu(MenuPage page)
        {
            string text = "";
            string setting = MenuManagerHelper.settings[MenuManagerHelper.currentSetting];
            ConfigEntry<bool> config = MenuManagerHelper.configs[MenuManagerHelper.currentSetting];
            if (config is null) return;
            bool requiresRestart = MenuManagerHelper.settingRequiresRestart[MenuManagerHelper.currentSetting];

            // Title and description come from localization keys built from the setting name, so a
            // setting named X reads UI_SETTING_X and UI_DESC_X.
            text += $"{GetText("UI_SETTING_"+setting)}\n";

            text += $"<#999999>{GetText("UI_DESC_" + setting)}</color>\n";

            text += $"{GetText("UI_VALUE")}: { (config.Value ? "<#7fff22>"+GetText("UI_ENABLED") : "<#ff7f22>"+GetText("UI_DISABLED") )}</color>\n";

            if (requiresRestart) text += $"<#ffff22>{GetText("UI_REQUIRES_RESTART")}</color>\n";

            // The counter is one-based, so index 2 in a list of 5 settings shows 3/5.
            page.texts["sTitle"]?.SetText($"{TITLE}: {GetText("UI_SETTINGS")} {MenuManagerHelper.currentSetting+1}/{MenuManagerHelper.settings.Length}\n");
            page.texts["sConfigInfo"]?.SetText(text);
            page.texts["sBack"]?.SetText($"[{GetText("UI_BACK")}]");
            page.texts["sPrev"]?.SetText($"[{GetText("UI_PREV")}]");
            page.texts["sNext"]?.SetText($"[{GetText("UI_NEXT")}]");
        }
        public static void SetMenuToggle(MenuToggle tgl)
        {
            tgl.onToggle.AddListener(Toggle);
        }

        /// <summary>
        /// The incoming isOn is not read. The current setting's value is inverted, so each toggle
        /// event flips it once, and a null config is left alone.
        /// </summary>
        static void Toggle(bool isOn)
        {
            ConfigEntry<bool> config = MenuManagerHelper.configs[MenuManagerHelper.currentSetting];
            if (config is not null)
                config.Value = !config.Value;
            // lastUpdate is set to 0 after the change, as the settings paging handlers also do.
            MenuManagerHelper.lastUpdate = 0f;

        }
        public static void SetBackButton(MenuButton btn)
        {
            btn.onPress.AddListener((Vector3 point) =>
            {

                menu.ShowPage("MainPage");
            });
        }
        public static void SetSettPrevButton(MenuButton btn)
        {
            btn.onPress.AddListener((Vector3 point) =>
            {
                MenuManagerHelper.currentSetting--;
                // Wraps below zero to the last setting: with 5 settings, Prev from 0 gives -1,
                // which becomes 4.
                if (MenuManagerHelper.currentSetting < 0) MenuManagerHelper.currentSetting = MenuManagerHelper.settings.Length-1;
                MenuManagerHelper.lastUpdate = 0f;
            });
        }
        public static void SetSettNextButton(MenuButton btn)
        {
            btn.onPress.AddListener((Vector3 point) =>
            {
                MenuManagerHelper.currentSetting++;
                // Wraps past the end to the first setting: with 5 settings, Next from 4 gives 5,
                // which is above 4, so it becomes 0.
                if (MenuManagerHelper.currentSetting > MenuManagerHelper.settings.Length-1) MenuManagerHelper.currentSetting = 0;
                MenuManagerHelper.lastUpdate = 0f;
            });
        }


        // Оптимизации
        #region Оптимизации
        public static void FixUrchinMaterial(MeshRenderer mr)
        {
            // The match is a name prefix, so every material whose name begins with M_Urchin is
            // replaced by the one processed material.
            if (mr.material.name.StartsWith("M_Urchin"))
                mr.material = Plugin.ProcessedMaterials["M_Urchin"];
        }

        public static void DestroyJellyfish(SlipperyJellyfish sjf)
        {
            Destroy(sjf);
        }

        public static void DestroyAchievementZone(GiantTreeAchievementZone ach)
        {
            // Unlike the handlers here that call Destroy, which removes a component at the end of
            // the frame, this removes the zone at once.
            DestroyImmediate(ach);
        }

        public static void DisableAudioObject(GameObject gt_gb)
        {
            // The test is a case-sensitive substring match, so any GameObject whose name contains
            // Audio is deactivated together with its children.
            if (gt_gb.name.Contains("Audio"))
                gt_gb.SetActive(false);
        }

        public static void DisableCollisionModifier(CollisionModifier mod)
        {
            // The component stays attached and is only switched off with its effects flag cleared,
            // unlike DestroyCollisionModifier below.
            mod.applyEffects = false;
            mod.enabled = false;
        }

        public static void MaximizeLodSize(LODGroup lod)
        {
            // LODGroup.size is the local size Unity uses to estimate on-screen height. Setting it
            // to 1000 makes the object count as large, so higher-detail LOD levels stay selected
            // farther away. ScaleLodSize below multiplies instead, turning 2 into 200.
            lod.size = 1000f;
        }

        public static void DestroySphereCollider(SphereCollider sc)
        {
            Destroy(sc);
        }

        public static void DestroyCollisionModifier(CollisionModifier cm)
        {
            Destroy(cm);
        }

        public static void StripSporeBomb(GameObject spore)
        {
            // A null spore is skipped. Only the trigger, spawn and collision-event components are
            // destroyed, and the rest of the object stays.
            if (spore != null)
            {
                Destroy(spore.GetComponent<TriggerEvent>());
                Destroy(spore.GetComponent<SpawnGameObject>());
                Destroy(spore.GetComponent<EventOnItemCollision>());
            }
        }

        public static void StripBeetle(GameObject beetle)
        {
            // Removes networking, physics and behaviour components, freezes every child Animator
            // by setting its speed to 0, and destroys one-shot sound components. It then follows
            // the children named VisualParent, Beetle and SFX by exact name and deactivates SFX; a
            // hierarchy named otherwise is left as it is.
            if (beetle != null)
            {
                Destroy(beetle.GetComponent<PhotonView>());
                Destroy(beetle.GetComponent<Rigidbody>());
                Destroy(beetle.GetComponent<Beetle>());
                Destroy(beetle.GetComponent<PhysicsSyncer>());
                beetle.GetComponentsInChildren<Animator>().ForEach((anim) => anim.speed = 0f);
                beetle.GetComponentsInChildren<SFX_PlayOneShot>().ForEach((sfx) => Destroy(sfx));
                ExtTransform.PGetChildGameObjects(beetle)
                  .ForEach((btl) => {
                      if (btl.name == "VisualParent")
                          ExtTransform.PGetChildGameObjects(btl)
                            .ForEach(
                            (vp) => {
                                if (vp.name == "Beetle")
                                    ExtTransform.PGetChildGameObjects(vp)
                                      .ForEach(
                                      (btl2) => {
                                          if (btl2.name == "SFX")
                                          btl2.SetActive(false);
                                      }
                                      );
                                }
                            );
                      }
                  );
            }
        }

        public static void MuteTree(GameObject tree)
        {
            if (tree != null)
            {
                // GetComponentsInChildren includes the root object and, by default, skips inactive
                // children.
                tree.GetComponentsInChildren<AudioLoop>().ForEach((loop) => Destroy(loop));
                tree.GetComponentsInChildren<AudioSource>().ForEach((src) => Destroy(src));
            }
        }

        public static void OptimizeMushroom(GameObject shroom)
        {
            if (shroom != null)
            {
                shroom.GetComponentsInChildren<CollisionModifier>().ForEach((cm) => Destroy(cm));
                shroom.GetComponentsInChildren<MushroomBounceBadgeTracker>().ForEach((advancement) => Destroy(advancement));
                shroom.GetComponentsInChildren<Renderer>().ForEach((rend) => 
                { 
                    // The materials array is edited and then written back with SetMaterials. The
                    // Evil check comes first because that name also contains Mushroom Skirt, and
                    // the else keeps an evil skirt from getting the plain replacement.
                    Material[] mats = rend.materials;
                    mats.ForEach(
                        (mat, ind) => {
                                  if (mat.name.Contains("Mushroom Skirt_Evil")) {
                                      mats[ind] = Plugin.ProcessedMaterials["Mushroom Skirt_Evil"];
                                  } else {
                                      if (mat.name.Contains("Mushroom Skirt")) {
                                          mats[ind] = Plugin.ProcessedMaterials["Mushroom Skirt"];
                                      }
                                  }}
                                 );
                                rend.SetMaterials(mats.ToList());
                            });
            }
        }

        public static void SetPineMaterials(Renderer rend)
        {
            // The renderer's whole material list becomes exactly these two pine materials, however
            // many it had before.
            rend.SetMaterials(
                new List<Material>(2) {
                    Plugin.ProcessedMaterials["M_Foliage Pine 4"],
                    Plugin.ProcessedMaterials["M_Foliage Pine 5"],
                }
                );
        }

        public static void SetNapBerryMaterials(Renderer naprend)
        {
            // If any material name contains M_Rock, the list becomes the NapBerry and ice rock
            // pair. Further matches set the same pair again, and a renderer with no match is left
            // unchanged.
            naprend.materials.ForEach(
                                    (mat, ind) => {
                                        if (mat.name.Contains("M_Rock")) {
                                            naprend.SetMaterials(new List<Material>(2) {
                                                Plugin.ProcessedMaterials["M_NapBerry 1"],
                                                Plugin.ProcessedMaterials["M_Rock_ice"]
                                        });
                                        }});
        }

        public static void DisableMeshCollider(MeshCollider mc)
        {
            mc.enabled = false;
        }

        public static void DisableFireflies(GameObject go)
        {
            // Only an exact name match is deactivated.
            if (go.name == "Fireflies") {
                go.SetActive(false);
            }
        }

        public static void SetPeakSnowRock(Renderer rend)
        {
            // Only the first material is tested and replaced. This material comes from
            // Plugin.Materials rather than ProcessedMaterials.
            if (rend.material.name.Contains("M_Rock"))
                rend.material = Plugin.Materials["M_Rock_peak Snow"];
        }

        public static void SetIceRock(Renderer rend)
        {
            if (rend.material.name.Contains("M_Rock"))
                rend.material = Plugin.ProcessedMaterials["M_Rock_ice"];
        }

        public static void DisableTombCheck(TombCheck tc)
        {
            tc.enabled = false;
        }

        public static void HideScorpionModel(GameObject vp)
        {
            // Acts only on a GameObject named ScorpionModel, and hides each of its children except
            // Bingbong and Body.
            if (vp.name == "ScorpionModel")
                ExtTransform.PGetChildGameObjects(vp)
                            .ForEach((sm) => { 
                               if (sm.name != "Bingbong" && sm.name != "Body") sm.SetActive(false);}
                            );
        }

        public static void DestroyStickyCactus(StickyCactus sc)
        {
            Destroy(sc);
        }

        public static void StripHome(GameObject h)
        {
            DestroySeveralComponents(h);
        }

        public static void ScaleLodSize(LODGroup lod)
        {
            lod.size *= 100f;
        }

        public static void RetexturePoisonShroom(GameObject shroom, int ind, List<GameObject> sporeshrooms, List<GameObject> poisonshrooms)
        {
            // For a non-null shroom, every renderer gets the single processed poison ivy material.
            // Then the entry at ind of poisonshrooms, not the shroom argument, is appended to
            // sporeshrooms; ind must be a valid index or the List indexer throws.
            if (shroom != null)
            {
                shroom.GetComponentsInChildren<Renderer>().ForEach((rend) =>
                    rend.SetMaterials(new List<Material>(1) { Plugin.ProcessedMaterials["M_SporeShroomPoison_Ivy"] }));
                sporeshrooms.Add(poisonshrooms[ind]);
            }
        }

        public static void RetextureThorn(GameObject thorn, int ind, List<GameObject> thorns, List<GameObject> thorns_ivy)
        {
            if (thorn != null)
            {
                // Retextures only renderers whose first material name contains M_Thorns 2,
                // replacing their whole list with one material. It then appends thorns_ivy[ind]
                // under the same null and index rules as RetexturePoisonShroom.
                thorn.GetComponentsInChildren<Renderer>().ForEach((rend) =>
                {
                    if (rend.material.name.Contains("M_Thorns 2"))
                        rend.SetMaterials(new List<Material>(1) { Plugin.ProcessedMaterials["M_Thorns_Ivy_2"] });
                });
                thorns.Add(thorns_ivy[ind]);
            }
        }

        public static void ReplaceRockMaterial(Material[] r_mats, Material r_mat, int ind, Material mat_rock)
        {
            // Only the array slot changes, and nothing here assigns the array to a renderer; names
            // containing Bridge keep their material.
            if (r_mat.name.Contains("M_Rock") && !r_mat.name.Contains("Bridge"))
                r_mats[ind] = mat_rock;
        }
        #endregion

    }
}
