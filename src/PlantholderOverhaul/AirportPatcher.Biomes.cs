/*
 * Shows the decorations, materials and labels of one set of biomes on prepared scene objects, and
 * also offers a helper that strips gameplay, physics and network components off an object. The
 * string overload of SwitchBiomes looks up a MapInfo in Plugin.maps_data by game version and map
 * name, falls back to a biome string alone when lookup fails, and hands the result to the MapInfo
 * overload. That overload turns registered objects in the static gbs dictionary on or off per
 * biome letter, rewrites material slots on the four plantholder renderers and their child
 * renderers, and writes label text built by GetBiomeTexts and FormatBiomeText. The plantholder and
 * text fields, gbs, Plugin.Materials and Plugin.ProcessedMaterials must all be filled before a
 * switch; null holders or texts make it throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using pworld.Scripts.Extensions;
using TMPro;
using Sirenix.Utilities;
using System.Linq;
using PlantholderOverhaul.InGameUI;

namespace PlantholderOverhaul
{
    internal partial class AirportPatcher
    {
        #region fields
        /// <summary>
        /// Registry of scene objects keyed by biome name and by suffixed names such as
        /// "Shore_Base", "Shore_Bushes", "Tropics_Base_Shrooms" or "{name}_{variant}". Most lookups
        /// below use the indexer, so an active biome whose "_Base" entry or branch-specific entries
        /// are absent makes the switch throw KeyNotFoundException partway through.
        /// </summary>
        static public Dictionary<string, GameObject> gbs = new();
        static public bool validated = false;
        static public bool patched = false;
        /// <summary>
        /// The letter is searched for in MapInfo.BiomeString; the name serves both as the gbs key
        /// and as the key into BiomeVariants. "?" maps to "Unknown", which has no branch of its
        /// own, so only its gbs entry is toggled, and only when registered.
        /// </summary>
        static readonly public Dictionary<string, string> AVAILABLE_BIOMES = new()
        {
            { "S", "Shore" }, { "T", "Tropics" }, { "R", "Roots" }, { "A", "Alpine" },
            { "M", "Mesa" }, { "V", "Volcano" }, { "C", "Citadel" }, { "?", "Unknown" }
        };
        readonly private static string TITLE = $"{a.ao.s}{Plugin.Version}";

        /// <summary>
        /// Object-name lists grouped by biome and kind; each capacity argument equals the number of
        /// names given.
        /// </summary>
        readonly private static List<string> alpine_trees = new(4) { "Ice_DeadTree", "Ice_Pine 1", "Ice_Pine 2", "Ice_Pine 3" };
        readonly private static List<string> alpine_shrubs = new(3) { "Ice_DeadShrub 1", "Ice_DeadShrub 2", "Ice_DeadShrub 3" };

        readonly private static List<string> mesa_cacti = new(4) { "Short Cactus", "Short Cactus Variant_Dry", "Tall Cactus", "Tall Cactus Variant_Dry" };

        readonly private static List<string> tropics_palms = new(3) { "Jungle_PalmTree_Crook", "Jungle_PalmTree_Thin", "Jungle_PalmTree_Thick" };
        readonly private static List<string> tropics_willows = new(4) { "Jungle_Willow_Big", "Jungle_Willow_Medium", "Jungle_Willow_Small", "Jungle_Willow_Tall" };
        readonly private static List<string> tropics_sporeshrooms = new(2) { "Jungle_SporeMushroom", "Jungle_SporeMushroomExplo" };
        readonly private static List<string> tropics_thorns = new(2) { "Jungle_Thorns", "Jungle_Thorns_Nice" };
        readonly private static List<string> tropics_vegetation = new(6) { "Jungle_Monstera", "Jungle_Monstera_Thick", "Jungle_Aleo", "Jungle_PoisonIvy", "Jungle_SharpPlant", "Jungle_MiniBanana" };
        
        readonly private static List<string> roots_trees_n_trunks = new(4) { "Redwood", "Redwood Massive", "Redwood Trunk", "Redwood Trunk Holow" };
        /// <summary>
        /// A subset of roots_trees_n_trunks holding only the two trunk names.
        /// </summary>
        readonly private static List<string> roots_trunks = new(2) { "Redwood Trunk", "Redwood Trunk Holow" };
        readonly private static List<string> roots_vegetation = new(2) { "Fern", "Fern Old" };
        readonly private static List<string> roots_mushrooms = new(4) { "Mushroom tree Round Variant", "Mushroom tree Dome Variant", "Mushroom tree Flat", "Mushroom tree Flat tall" };
        /// <summary>
        /// Shares three names with roots_mushrooms, leaves out the round variant and adds three
        /// "Evil" names.
        /// </summary>
        readonly private static List<string> roots_mushrooms_and_evil = new(6) { "Mushroom tree Dome Variant", "Mushroom tree Flat", "Mushroom tree Flat tall", "Mushroom tree Dome Evil Variant", "Mushroom tree Flat_Evil Variant", "Mushroom tree Flat tall_Evil Variant" };
        #endregion

        /// <summary>
        /// Resolves the MapInfo for a map name and passes it on; it returns early without switching
        /// only when the map-biome fallback throws.
        /// </summary>
        public static void SwitchBiomes(string map)
        {
            var game_version = Plugin.GetGameVersion();
            MapsInfo? maps_info = default;
            MapInfo? map_info = default;

            if (Plugin.maps_data != null)
            {
                // With &&, a missing game version skips the map lookup, leaving maps_info null and
                // map_info at its default; when maps_data itself is null, both stay null.
                bool data_exists = Plugin.maps_data.GameVersions.TryGetValue(game_version, out maps_info) && maps_info.Maps.TryGetValue(map, out map_info);
            }

            // Reached when maps_data is null or has no entry for this game version; the map
            // argument plays no part in this fallback.
            if (maps_info == null)
            {
                Plugin.Log!.LogError($"""
                    Failed to switch biomes: level "{map}" just does not exist. Using fallback: today's biomes with no variants.
                    """);

                Plugin.Log!.LogDebug($"""
                    Biomes for "{Plugin.GetTodaysMap()}" are "{Plugin.GetTodaysBiomes()}".
                    """);

                // A MapInfo built from a biome string alone, as the fallback log text says,
                // carries no variants.
                map_info = new(Plugin.GetTodaysBiomes());
            }
            else if (map_info == null)
            {
                Plugin.Log!.LogError($"""
                    Failed to switch biomes: no information collected for "{map}". Using fallback: biomes without variants.
                    """);

                // The version is known but the map is not; the biome string then comes from
                // Plugin.GetMapsBiomes, and any exception from it stops the switch with both
                // messages logged.
                try
                {
                    Plugin.Log!.LogDebug($"""
                    Biomes for "{map}" are "{Plugin.GetMapsBiomes(map)}".
                    """);
                    map_info = new(Plugin.GetMapsBiomes(map));
                }
                catch (Exception e)
                {
                    Plugin.Log!.LogError($"Failed to switch biomes: something weird happened! Will halt biome switching. Here is the exception:");
                    Plugin.Log!.LogError(e);
                    return;
                }
            }

            // Every path that gets here has a non-null map_info.
            SwitchBiomes(map_info);
        }

        /// <summary>
        /// Applies one MapInfo to the scene: clears two holders, then for each biome letter either
        /// activates and restyles that biome or hides its objects. It throws before changing
        /// anything if a holder or text is null.
        /// </summary>
        public static void SwitchBiomes(MapInfo map_info)
        {
            if (plantholder_AM == null || plantholder_TR == null || plantholder_VC == null || plantholder_S == null)
            {
                throw new Exception("Airport biome switcher can't switch the biomes: plantholders are null");
            }

            if (text_AM == null || text_TR == null || text_VC == null || text_S == null)
            {
                throw new Exception("Airport biome switcher can't switch the biomes: texts in the world are null");
            }

            // Hides every child and grandchild of the Alpine/Mesa and Tropics/Roots holders so
            // that only what the loop reactivates stays visible; the Shore and Volcano/Citadel
            // holders are not cleared here, only through their gbs entries.
            foreach (var macrogb in plantholder_AM.PGetChildGameObjects())
            {
                foreach (var gb in macrogb.PGetChildGameObjects())
                {
                    gb.SetActive(false);
                }
                macrogb.SetActive(false);
            }

            foreach (var macrogb in plantholder_TR.PGetChildGameObjects())
            {
                foreach (var gb in macrogb.PGetChildGameObjects())
                {
                    gb.SetActive(false);
                }
                macrogb.SetActive(false);
            }


            // Example: a BiomeString of "SRAV" activates and restyles Shore, Roots, Alpine and
            // Volcano, and hides Tropics, Mesa and Citadel through the else branch.
            foreach (var (letter, name) in AVAILABLE_BIOMES)
            {
                // Letters whose biome has no registered object are skipped entirely, so neither
                // branch runs for them.
                if (!gbs.ContainsKey(name)) continue;
                // This is a case-sensitive substring check on the whole BiomeString, so the
                // position of a letter does not matter.
                if (map_info.BiomeString.Contains(letter))
                {
                    gbs[name].SetActive(true);
                    // Required entry: the indexer throws if "{name}_Base" was never registered.
                    gbs[$"{name}_Base"].SetActive(true);

                    // Each listed variant turns on its own object only if one was registered under
                    // "{name}_{variant}"; unknown variant ids are skipped.
                    if (map_info.BiomeVariants.ContainsKey(name))
                    foreach (var variant in map_info.BiomeVariants[name])
                    {
                        if (gbs.ContainsKey($"{name}_{variant}")) gbs[$"{name}_{variant}"].SetActive(true);
                    }

                    

                    // Shore uses ": " as the label divider, and its variant line appears only when
                    // at least one Shore variant is listed.
                    if (letter == "S")
                    {
                        text_S.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Shore",
                                "ffee60", "ccbf4e",
                                map_info,
                                false,
                                map_info.BiomeVariants.ContainsKey("Shore") && map_info.BiomeVariants["Shore"].Count > 0
                            ), ": ");

                        var shore_renderer = plantholder_S.GetComponent<Renderer>();

                        // Renderer.materials returns a copy of the material array, so changes take
                        // effect only through the SetMaterials call below.
                        var mats = shore_renderer.materials.ToList();

                        // Bushes are shown and the three variant decorations are hidden first, so
                        // a previous switch's Shore variant does not linger.
                        gbs[$"{name}_Bushes"].SetActive(true);
                        gbs[$"{name}_Snake"].SetActive(false);
                        gbs[$"{name}_JellyHell"].SetActive(false);
                        gbs[$"{name}_RealSalt"].SetActive(false);
                        var mat_1 = "M_SaltRock";
                        var mat_2 = "M_Foliage_Beach Bark";

                        // Only the first match in this order applies: redbeach, bluebeach,
                        // blacksand, snakebeach, jellyhell. Blacksand alone also darkens the bark
                        // and swaps the bushes for the salt object.
                        if (map_info.BiomeVariants.ContainsKey("Shore"))
                        {
                            if (map_info.BiomeVariants["Shore"].Contains("redbeach"))
                            {
                                mat_1 = "M_RedRock";
                            }
                            else if (map_info.BiomeVariants["Shore"].Contains("bluebeach"))
                            {
                                mat_1 = "M_BlueRock";
                            }
                            else if (map_info.BiomeVariants["Shore"].Contains("blacksand"))
                            {
                                mat_1 = "M_RealSaltRock";
                                mat_2 = "M_Foliage_Beach Bark_Dark";
                                gbs[$"{name}_Bushes"].SetActive(false);
                                gbs[$"{name}_RealSalt"].SetActive(true);
                            }
                            else if (map_info.BiomeVariants["Shore"].Contains("snakebeach"))
                            {
                                gbs[$"{name}_Snake"].SetActive(true);
                            }
                            else if (map_info.BiomeVariants["Shore"].Contains("jellyhell"))
                            {
                                gbs[$"{name}_JellyHell"].SetActive(true);
                            }
                        }

                        // Shore reads from Plugin.Materials, not ProcessedMaterials; a missing key
                        // throws.
                        var mat_rock = Plugin.Materials![mat_1];
                        var mat_bark = Plugin.Materials![mat_2];

                        // Slot 3 of the holder's own renderer holds the ground material, so that
                        // renderer needs at least four materials or this throws.
                        mats[3] = mat_rock;

                        shore_renderer.SetMaterials(mats);

                        // GetComponentsInChildren also returns the holder's own renderer, so its
                        // slots pass through the name rules below as well.
                        var children = plantholder_S.GetComponentsInChildren<Renderer>();
                        foreach (var child in children)
                        {
                            var child_mats = child.materials;

                            child_mats.ForEach((r_mat, ind) =>
                            {
                                // Names like "M_RedRock (Instance)" still hold both tokens, so
                                // rock swapped in by one Shore variant is replaced again on the
                                // next switch.
                                if (r_mat.name.Contains("M_") && r_mat.name.Contains("Rock"))
                                {
                                    child_mats[ind] = mat_rock;
                                }

                                if (r_mat.name.Contains("M_"))
                                {
                                    // Bark is checked after rock, so a slot matching both rules
                                    // ends up with bark; a renderer on an object whose name
                                    // contains "Bark" has every "M_" slot turned to bark.
                                    if (r_mat.name.Contains("Bark") || child.gameObject.name.Contains("Bark"))
                                    {
                                        child_mats[ind] = mat_bark;
                                    }
                                }
                            });

                            // The edited copy is written back, since changing the array alone does
                            // not reach the renderer.
                            child.SetMaterials(child_mats.ToList());
                        }
                    }



                    // Tropics and Roots share plantholder_TR and text_TR, so whichever of the two
                    // runs sets the label and rock.
                    if (letter == "T")
                    {
                        text_TR.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Tropics",
                                "008040", "006633",
                                map_info,
                                false,
                                map_info.BiomeVariants.ContainsKey("Tropics") && map_info.BiomeVariants["Tropics"].Count > 0
                            ), "\n");

                        var tropics_renderer = plantholder_TR.GetComponent<Renderer>();

                        // Default materials come from ProcessedMaterials; the variant branches
                        // below replace some of them.
                        var mat_rock = Plugin.ProcessedMaterials!["M_Rock_Tropics"];
                        var mat_treeleaves1 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 1"];
                        var mat_treeleaves2 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 2"];
                        var mat_palmtreeleaves1 = Plugin.ProcessedMaterials!["M_Foliage_Palmtree 5"];

                        // The three base groups are shown first, and a variant hides only what it
                        // replaces.
                        gbs[$"{name}_Base_Shrooms"].SetActive(true);
                        gbs[$"{name}_Base_Thorns"].SetActive(true);
                        gbs[$"{name}_Base_Vegetation"].SetActive(true);

                        // Ivy takes precedence over bombs. Ivy swaps all four materials and hides
                        // all three base groups; bombs keeps the default palm leaves and the
                        // vegetation group.
                        if (map_info.BiomeVariants.ContainsKey("Tropics"))
                        {
                            if (map_info.BiomeVariants["Tropics"].Contains("ivy"))
                            {
                                mat_rock = Plugin.ProcessedMaterials!["M_Rock_Tropics_Ivy"];
                                mat_treeleaves1 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 1_Ivy"];
                                mat_treeleaves2 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 2_Ivy"];
                                mat_palmtreeleaves1 = Plugin.ProcessedMaterials!["M_Foliage_PalmtreeLeaf_Ivy"];
                                gbs[$"{name}_Base_Shrooms"].SetActive(false);
                                gbs[$"{name}_Base_Thorns"].SetActive(false);
                                gbs[$"{name}_Base_Vegetation"].SetActive(false);
                            }
                            else if (map_info.BiomeVariants["Tropics"].Contains("bombs"))
                            {
                                mat_rock = Plugin.ProcessedMaterials!["M_Rock_Tropics_Bombs"];
                                mat_treeleaves1 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 1_Bomb"];
                                mat_treeleaves2 = Plugin.ProcessedMaterials!["M_FoliagePack TreeLeaves 2_Bomb"];
                                gbs[$"{name}_Base_Shrooms"].SetActive(false);
                                gbs[$"{name}_Base_Thorns"].SetActive(false);
                            }
                        }

                        // Slot 3 of the shared holder gets the chosen rock, overwriting any Roots
                        // ground material from a previous switch.
                        var mats = tropics_renderer.materials.ToList();

                        mats[3] = mat_rock;

                        tropics_renderer.SetMaterials(mats);

                        var children = plantholder_TR.GetComponentsInChildren<Renderer>();
                        foreach (var child in children)
                        {
                            var r_mats = child.materials;

                            r_mats.ForEach((r_mat, ind) =>
                            {
                                // Matching uses Contains, not equality, for two reasons. Unity
                                // appends " (Instance)" to names of materials read through
                                // Renderer.materials. Materials swapped in by an earlier run, such
                                // as "M_Rock_Tropics_Ivy", still contain the base token, so a
                                // later switch can replace them again; Roots' rock is matched too.
                                if (r_mat.name.Contains("M_Rock") || r_mat.name.Contains("M_Forest_rock")) r_mats[ind] = mat_rock;
                                // Ivy and bomb leaf names such as "M_FoliagePack TreeLeaves 1_Ivy"
                                // contain this token, so a later switch restores or changes them.
                                if (r_mat.name.Contains("M_FoliagePack TreeLeaves 1"))
                                {
                                    r_mats[ind] = mat_treeleaves1;
                                }
                                if (r_mat.name.Contains("M_FoliagePack TreeLeaves 2"))
                                {
                                    r_mats[ind] = mat_treeleaves2;
                                }
                                // The second token catches "M_Foliage_PalmtreeLeaf_Ivy", which
                                // does not contain "Palmtree 5", so switching away from ivy brings
                                // back the chosen palm material.
                                if (r_mat.name.Contains("M_Foliage_Palmtree 5") || r_mat.name.Contains("M_Foliage_PalmtreeLeaf"))
                                {
                                    r_mats[ind] = mat_palmtreeleaves1;
                                }
                                // "M_Foliage Monstera 1 (Instance)" contains "M_Foliage Monstera"
                                // too; the negative check keeps it out of this rule so only the
                                // next one handles it.
                                if (r_mat.name.Contains("M_Foliage Monstera") && !r_mat.name.Contains("Monstera 1"))
                                {
                                    r_mats[ind] = Plugin.ProcessedMaterials!["M_Foliage Monstera"];
                                }
                                if (r_mat.name.Contains("M_Foliage Monstera 1"))
                                {
                                    r_mats[ind] = Plugin.ProcessedMaterials!["M_Foliage Monstera 1"];
                                }
                                if (r_mat.name.Contains("M_Foliage Ivy"))
                                {
                                    r_mats[ind] = Plugin.ProcessedMaterials!["M_Foliage Ivy"];
                                }
                                if (r_mat.name.Contains("M_Foliage Generic"))
                                {
                                    r_mats[ind] = Plugin.ProcessedMaterials!["M_Foliage Generic"];
                                }
                            });

                            child.SetMaterials(r_mats.ToList());
                        }
                    }



                    // Roots writes the same text and holder as Tropics, with a green label and
                    // "\n" as the divider.
                    if (letter == "R")
                    {
                        text_TR.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Roots",
                                "66cc00", "4d9900",
                                map_info,
                                false,
                                map_info.BiomeVariants.ContainsKey("Roots") && map_info.BiomeVariants["Roots"].Count > 0
                            ), "\n");

                        var mat_rock = Plugin.ProcessedMaterials!["M_Forest_rock"];
                        var roots_renderer = plantholder_TR.GetComponent<Renderer>();

                        var mats = roots_renderer.materials.ToList();

                        mats[3] = mat_rock;

                        // Deepwater replaces the slot-3 ground with forest water instead of forest
                        // rock.
                        if (map_info.BiomeVariants.ContainsKey("Roots") && map_info.BiomeVariants["Roots"].Contains("deepwater"))
                            mats[3] = Plugin.ProcessedMaterials!["M_Water_forest 1"];

                        roots_renderer.SetMaterials(mats);

                        var children = plantholder_TR.GetComponentsInChildren<Renderer>();
                        foreach (var child in children)
                        {
                            var r_mats = child.materials;

                            r_mats.ForEach((r_mat, ind) =>
                            {
                                // Only names containing "M_Rock" are swapped. "M_Forest_rock" does
                                // not match this case-sensitive check, and the forest water in
                                // slot 3 is left alone too.
                                if (r_mat.name.Contains("M_Rock")) r_mats[ind] = mat_rock;

                            });

                            child.SetMaterials(r_mats.ToList());
                        }
                    }
                    // Alpine and Mesa share text_AM and plantholder_AM. Alpine changes only the
                    // label and slot-3 ground.
                    if (letter == "A")
                    {
                        text_AM.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Alpine",
                                "4de1ff", "33ddff",
                                map_info,
                                false,
                                map_info.BiomeVariants.ContainsKey("Alpine") && map_info.BiomeVariants["Alpine"].Count > 0
                            ), "\n");

                        var alpine_renderer = plantholder_AM.GetComponent<Renderer>();

                        var mats = alpine_renderer.materials.ToList();
                        mats[3] = Plugin.ProcessedMaterials!["M_Rock_ice"];
                        alpine_renderer.SetMaterials(mats);
                    }



                    // Mesa is the only caller passing showtomb as true, which adds the tomb status
                    // line when a known variant is present.
                    if (letter == "M")
                    {
                        text_AM.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Mesa",
                                "b38600", "997300",
                                map_info,
                                true,
                                map_info.BiomeVariants.ContainsKey("Mesa") && map_info.BiomeVariants["Mesa"].Count > 0
                            ), "\n");

                        var mesa_renderer = plantholder_AM.GetComponent<Renderer>();

                        var mats = mesa_renderer.materials.ToList();
                        mats[3] = Plugin.Materials!["M_DesertSand"];
                        mesa_renderer.SetMaterials(mats);

                        // Both entrances are hidden first. The indexer still throws if either key
                        // was never registered; ?. only skips a null value.
                        gbs["Mesa_Base_Enterence_Open"]?.SetActive(false);
                        gbs["Mesa_Base_Enterence_Closed"]?.SetActive(false);

                        // An entrance is shown only when Mesa has a listed variant: the open one
                        // if Mesa_IsTombOpen is true, otherwise the closed one.
                        if (map_info.BiomeVariants.ContainsKey("Mesa") && map_info.BiomeVariants["Mesa"].Count > 0)
                        {
                            gbs["Mesa_Base_Enterence_Open"]?.SetActive(map_info.Mesa_IsTombOpen);
                            gbs["Mesa_Base_Enterence_Closed"]?.SetActive(!map_info.Mesa_IsTombOpen);
                        }
                    }



                    // Volcano and Citadel pass showvariant as false and an empty divider, so the
                    // label is just the striped name, or empty when BiomeVariants has no entry for
                    // the biome.
                    if (letter == "V")
                    {
                        text_VC.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Volcano",
                                "ff6640", "737373",
                                map_info,
                                false,
                                false
                            ), "");

                        var volcano_renderer = plantholder_VC.GetComponent<Renderer>();

                        var mats = volcano_renderer.materials.ToList();
                        mats[3] = Plugin.Materials!["M_Lava"];
                        volcano_renderer.SetMaterials(mats);
                    }



                    // Citadel replaces slot 3 with swamp water, then restyles child rock and
                    // willow materials.
                    if (letter == "C")
                    {
                        text_VC.GetComponent<TextMeshPro>().text = FormatBiomeText
                            (GetBiomeTexts(
                                "Citadel",
                                "a37ab8", "737373",
                                map_info,
                                false,
                                false
                            ), "");

                        var citadel_renderer = plantholder_VC.GetComponent<Renderer>();

                        var mats = citadel_renderer.materials.ToList();
                        mats[3] = Plugin.ProcessedMaterials!["M_Water_swamp"];
                        citadel_renderer.SetMaterials(mats);

                        var mat_rock = Plugin.Materials!["M_SwampRock_Swampy_2"];
                        var mat_leaves = Plugin.ProcessedMaterials!["M_Willow_Swamp"];

                        var children = plantholder_VC.GetComponentsInChildren<Renderer>();
                        foreach (var child in children)
                        {
                            var r_mats = child.materials;

                            r_mats.ForEach((r_mat, ind) =>
                            {
                                if (r_mat.name.Contains("M_Rock")) r_mats[ind] = mat_rock;
                                // Any material whose name contains "Willow" is replaced, including
                                // the swamp willow set by an earlier switch.
                                if (r_mat.name.Contains("Willow")) r_mats[ind] = mat_leaves;
                            });

                            child.SetMaterials(r_mats.ToList());
                        }
                    }
                } 
                else
                {
                    // Only the direct children and the biome's root object are deactivated here.
                    foreach (var gb in gbs[name].PGetChildGameObjects())
                    {
                        gb.SetActive(false);
                    }
                    gbs[name].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Turns an item object into a static prop by removing its item, physics, effect and
        /// network components and freezing its visuals. A null or destroyed object returns at once,
        /// through Unity's object-to-bool conversion.
        /// </summary>
        public static void DestroySeveralComponents(GameObject? go)
        {
            if (!go)
            {
                return;
            }

            // Each GetComponent call finds one component of that type; an object holding two of
            // the same type keeps the second.
            Object.DestroyImmediate(go.GetComponent<CenterOfMass>());
            Object.DestroyImmediate(go.GetComponent<RotateTransformOnPickup>());

            // MAIN PHYSICS COMPONENTS
            Object.DestroyImmediate(go.GetComponent<MobItem>());
            Object.DestroyImmediate(go.GetComponent<MobItemPhysicsSyncer>());
            Object.DestroyImmediate(go.GetComponent<ItemPhysicsSyncer>());
            Object.DestroyImmediate(go.GetComponent<ItemUseFeedback>());
            Object.DestroyImmediate(go.GetComponent<Peak.ItemOptimizer>());
            Object.DestroyImmediate(go.GetComponent<ItemParticles>());
            Object.DestroyImmediate(go.GetComponent<ItemImpactSFX>());
            Object.DestroyImmediate(go.GetComponent<ItemCooking>());
            Object.DestroyImmediate(go.GetComponent<Portningsbolaget.HashGridItem>());
            Object.DestroyImmediate(go.GetComponent<Item>());
            Object.DestroyImmediate(go.GetComponent<Breakable>());
            Object.DestroyImmediate(go.GetComponent<Peak.BreakableHelper>());
            Object.DestroyImmediate(go.GetComponent<Peak.PhotonCleanupHelper>());

            // Remove achievements ones
            Object.DestroyImmediate(go.GetComponent<Action_ThrowAchievement>());

            // Remove effects
            Object.DestroyImmediate(go.GetComponent<Action_ModifyStatus>());
            Object.DestroyImmediate(go.GetComponent<Action_Consume>());
            Object.DestroyImmediate(go.GetComponent<Action_RestoreHunger>());

            // Remove animation and sounds
            Object.DestroyImmediate(go.GetComponent<Action_PlayAnimation>());
            Object.DestroyImmediate(go.GetComponent<BackpackStabilizer>());
            Object.DestroyImmediate(go.GetComponent<DestroyAfterTime>());
            // GetComponentInChildren removes only the first match found, whereas the loops at the
            // end cover every child.
            Object.DestroyImmediate(go.GetComponentInChildren<Peak.RandomizeAnimatorParameter>());
            Object.DestroyImmediate(go.GetComponentInChildren<Rotate>());

            // NETWORK
            Object.DestroyImmediate(go.GetComponent<TrackableNetworkObject>());
            Object.DestroyImmediate(go.GetComponent<Photon.Pun.PhotonRigidbodyView>());
            // The Photon rigidbody view is removed before the Rigidbody, and PhotonView comes
            // after both views. DestroyImmediate refuses to remove a component that another
            // component on the object declares as required.
            Object.DestroyImmediate(go.GetComponent<Rigidbody>());
            Object.DestroyImmediate(go.GetComponent<Photon.Pun.PhotonTransformView>());
            Object.DestroyImmediate(go.GetComponent<Photon.Pun.PhotonView>());

            // VISUAL
            foreach (var an in go.GetComponentsInChildren<Animator>()) { an.speed = 0; }
            foreach (var vfx in go.GetComponentsInChildren<AnimationVFX>()) { vfx.enabled = false; }
            foreach (var lor in go.GetComponentsInChildren<TrailRenderer>()) { Object.DestroyImmediate(lor); }
        }

        /// <summary>
        /// Builds the label lines for one biome: the striped name, then the first variant's text,
        /// plus a tomb line for Mesa. It returns an empty list when the biome has no key in
        /// BiomeVariants.
        /// </summary>
        public static List<string> GetBiomeTexts(string biome, string hex1, string hex2, MapInfo map_info, bool showtomb = true, bool showvariant = true)
        {
            var ret = new List<string>();
            
            if (map_info.BiomeVariants.ContainsKey(biome))
            {
                ret.Add(MenuManager.StripeLinePaint(Plugin.GetText($"{biome}"), hex1, hex2));
                // Only the first listed variant is ever shown. The non-short-circuit & still needs
                // both conditions to be true.
                if (map_info.BiomeVariants[biome].Count > 0 & showvariant)
                {
                    // The variant text key is "{biome}_VARIANT_{id}". Example: Mesa with variants
                    // ["x"], a defined key "Mesa_VARIANT_x", showtomb true and an open tomb gives
                    // three entries: the name, the variant text, and the tomb line in green.
                    if (Plugin.GetTextExistence($"{biome}_VARIANT_{map_info.BiomeVariants[biome][0]}"))
                    {
                        ret.Add(Plugin.GetText($"{biome}_VARIANT_{map_info.BiomeVariants[biome][0]}"));
                        // The tomb line ends in "\n", so the label gains a trailing line break
                        // after it.
                        if (showtomb && biome == "Mesa") ret.Add($"{Plugin.GetText("MESA_TOMB")} {(map_info.Mesa_IsTombOpen ? $"<#7fff22>{Plugin.GetText("MESA_TOMB_OPEN")}" : $"<#ff7f22>{Plugin.GetText("MESA_TOMB_CLOSED")}")}</color>\n");
                    }
                    else
                    {
                        // The raw variant id is appended in parentheses, so unknown ids still show
                        // up on the label.
                        ret.Add($"<#ffff22>{Plugin.GetText("VARIANT_UNKNOWN")}</color> ({map_info.BiomeVariants[biome][0]})");
                    }
                }
                else if (biome != "Citadel" && biome != "Volcano" & showvariant)
                {
                    // Shown only with no listed variants, showvariant true and a biome other than
                    // Citadel or Volcano; & binds tighter than &&, but the result still needs all
                    // three.
                    ret.Add($"<#ff2222>{Plugin.GetText("UI_NO_DATA")}</color>");
                }
            }

            return ret;
        }

        /// <summary>
        /// Joins the lines with the divider between entries and none after the last; an empty list
        /// gives "".
        /// </summary>
        public static string FormatBiomeText(List<string> biome_text, string divider)
        {
            string text = "";
            // Example: ["A", "B", "C"] with ": " gives "A: B: C", since ind + 1 < Count is false
            // only for index 2.
            biome_text.ForEach((txt, ind) =>
            {
                text += txt;
                if (ind + 1 < biome_text.Count)
                {
                    text += divider;
                }
            });
            return text;
        }
    }
}
