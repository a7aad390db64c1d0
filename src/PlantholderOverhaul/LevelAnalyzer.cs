/*
 * Reads a loaded Unity scene's object hierarchy to summarise which biomes and biome variants a
 * level contains. AnalyzeLevel walks fixed child names from the scene's root Map object down
 * through four biome slots. It appends one letter per active biome to the result's BiomeString and
 * hands candidate variant objects to analyze_item, which records them under a biome key after
 * normalising their names with RemapVariant. A single MapInfo is carried through these calls
 * inside an AnalyzedContext passed by reference. An invalid scene, a scene with no root named Map,
 * or one that places certain biomes directly under Map yields null instead of a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

using PlantholderOverhaul;
using pworld.Scripts.Extensions;
namespace PlantholderOverhaul
{
    internal class LevelAnalyzer
    {
        /// <summary>
        /// Lower-cases the name first, so lookups are case-insensitive on the input, and names
        /// without an entry come back lower-cased but otherwise unchanged. For example "- Cave
        /// Mania Variant" becomes "cavemania", while "Foo" becomes "foo".
        /// </summary>
        public static string RemapVariant(string raw)
        {
            raw = raw.ToLower();
            if (!variant_map.ContainsKey(raw))
            {
                return raw;
            }
            return variant_map[raw];
        }

        /// <summary>
        /// Keys must be lower-case, because RemapVariant only ever looks up lowered names; the
        /// values are the short variant names stored in MapInfo.BiomeVariants.
        /// </summary>
        public static Dictionary<string, string> variant_map = new Dictionary<string, string>
        {
            { "- redwoods default variant", "default" },

            { "- cave mania variant", "cavemania" },
            { "- deep water variant", "deepwater" },
            { "- bomb beetle variant", "bombbeetle" },
            { "- redwoods deep woods variant", "deepwoods" },
            { "- redwood clearcut variant", "clearcut" },

            { "cacushell", "cactushell" },
            { "scorpionhell", "scorpionshell" },
        };

        /// <summary>
        /// Returns null when the scene is invalid, has no root object named Map, or has Sliding
        /// Doors, Beach, Roots or Mesa as a direct child of Map. Otherwise BiomeString starts empty
        /// and gains one letter per active biome in the fixed order S, T, R, A, M, V, C, ?, so a
        /// level with active beach, tropics, alpine and volcano yields "STAV".
        /// </summary>
        public static MapInfo AnalyzeLevel(string levelName)
        {
            // Assigning the struct's only field makes it definitely assigned without a constructor
            // call.
            AnalyzedContext h;
            h.mapinfo = new MapInfo("");
            Scene scene = SceneManager.GetSceneByName(levelName);
            if (!scene.IsValid())
            {
                return null;
            }

            // A fresh placeholder object stands in until a match is found; its default name never
            // equals Map, so the later name check fails instead of dereferencing null.
            GameObject maproot = new GameObject();
            foreach (GameObject obj in scene.GetRootGameObjects())
            {
                if (obj.name == "Map")
                {
                    maproot = obj;
                    break;
                }
            }

            // Still the placeholder if no root object was named Map.
            if (maproot.name != "Map")
            {
                return null;
            }

            GameObject biome_1 = new GameObject();
            GameObject biome_2 = new GameObject();
            GameObject biome_3 = new GameObject();
            GameObject biome_4 = new GameObject();

            // A banned name aborts the whole analysis at once, before later children are examined;
            // when Biome_N names repeat, the last matching child wins because there is no break.
            foreach (GameObject obj in maproot.PGetChildGameObjects())
            {
                /* banned */
                if (obj.name == "Sliding Doors")
                {
                    return null;
                }
                if (obj.name == "Beach")
                {
                    return null;
                }
                if (obj.name == "Roots")
                {
                    return null;
                }
                if (obj.name == "Mesa")
                {
                    return null;
                }

                if (obj.name == "Biome_1")
                {
                    biome_1 = obj;
                }

                if (obj.name == "Biome_2")
                {
                    biome_2 = obj;
                }

                if (obj.name == "Biome_3")
                {
                    biome_3 = obj;
                }

                if (obj.name == "Biome_4")
                {
                    biome_4 = obj;
                }
            }

            // More placeholders; each is replaced only if its biome slot holds a child with the
            // expected name, and an unreplaced one has no children to iterate.
            GameObject beach_shore = new GameObject();

            GameObject jungle_tropics = new GameObject();
            GameObject jungle_root = new GameObject();

            GameObject snow_alpine = new GameObject();
            GameObject desert_mesa = new GameObject();

            GameObject volcano = new GameObject();
            GameObject rainbowbiome = new GameObject();
            GameObject unknown = new GameObject();

            /* segment 1*/
            foreach (GameObject obj in biome_1.PGetChildGameObjects())
            {
                if (obj.name == "Beach")
                {
                    beach_shore = obj;
                }
            }

            /* segment 2*/
            foreach (GameObject obj in biome_2.PGetChildGameObjects())
            {
                if (obj.name == "Tropics")
                {
                    jungle_tropics = obj;
                }
                if (obj.name == "Roots")
                {
                    jungle_root = obj;
                }
            }

            /* segment 3*/
            foreach (GameObject obj in biome_3.PGetChildGameObjects())
            {
                if (obj.name == "Alpine")
                {
                    snow_alpine = obj;
                }
                if (obj.name == "Mesa")
                {
                    desert_mesa = obj;
                }
            }

            /* segment 4*/
            foreach (GameObject obj in biome_4.PGetChildGameObjects())
            {
                // Volcano and Caldera are treated alike. A name containing Gloom is taken as the
                // Citadel biome, and any other child carrying a Biome component becomes the
                // unknown biome, the last such child winning.
                if (obj.name == "Volcano" || obj.name == "Caldera")
                {
                    volcano = obj;
                }

                if (obj.name.Contains("Gloom"))
                {
                    rainbowbiome = obj;
                }
                else
                {
                    if (obj.GetComponent<Biome>() != null)
                    {
                        if (obj.name != "Volcano" && obj.name != "Caldera")
                        {
                            unknown = obj;
                        }
                    }
                }
            }

            /* here we have all segments. */

            if (beach_shore.name == "Beach" && beach_shore.activeSelf)
            {
                if (beach_shore.activeSelf)
                {
                    h.mapinfo.BiomeString += "S";
                }


                // The biome variable is reused to descend one level to its segment object. If no
                // Beach_Segment child exists, the name check below skips variant analysis,
                // although the S letter has already been recorded.
                foreach (GameObject obj in beach_shore.PGetChildGameObjects())
                {
                    if (obj.name == "Beach_Segment")
                    {
                        beach_shore = obj;
                        break;
                    }
                }

                if (beach_shore.name == "Beach_Segment")
                {
                    foreach (GameObject obj in beach_shore.PGetChildGameObjects())
                    {
                        analyze_item(obj, "Shore", ref h);
                    }
                }
            }

            if (jungle_tropics.name == "Tropics" && jungle_tropics.activeSelf)
            {
                if (jungle_tropics.activeSelf)
                {
                    h.mapinfo.BiomeString += "T";
                }


                foreach (GameObject obj in jungle_tropics.PGetChildGameObjects())
                {
                    if (obj.name == "Jungle_Segment")
                    {
                        jungle_tropics = obj;
                        break;
                    }
                }

                if (jungle_tropics.name == "Jungle_Segment")
                {
                    foreach (GameObject obj in jungle_tropics.PGetChildGameObjects())
                    {
                        analyze_item(obj, "Tropics", ref h);
                    }
                }
            }
            // Roots variants sit two levels deeper, under Roots Segment and then PlateauProps; a
            // missing level leaves the variable on its parent, and no variants are collected.
            if (jungle_root.name == "Roots" && jungle_root.activeSelf)
            {
                if (jungle_root.activeSelf)
                {
                    h.mapinfo.BiomeString += "R";
                }


                foreach (GameObject obj in jungle_root.PGetChildGameObjects())
                {
                    if (obj.name == "Roots Segment")
                    {
                        jungle_root = obj;
                        break;
                    }
                }
                if (jungle_root.name == "Roots Segment")
                {
                    foreach (GameObject obj in jungle_root.PGetChildGameObjects())
                    {
                        if (obj.name == "PlateauProps")
                        {
                            jungle_root = obj;
                            break;
                        }
                    }
                }
                if (jungle_root.name == "PlateauProps")
                {
                    foreach (GameObject obj in jungle_root.PGetChildGameObjects())
                    {
                        analyze_item(obj, "Roots", ref h);
                    }
                }
            }

            if (snow_alpine.name == "Alpine" && snow_alpine.activeSelf)
            {
                if (snow_alpine.activeSelf)
                {
                    h.mapinfo.BiomeString += "A";
                }


                foreach (GameObject obj in snow_alpine.PGetChildGameObjects())
                {
                    if (obj.name == "Snow_Segment")
                    {
                        snow_alpine = obj;
                        break;
                    }
                }

                if (snow_alpine.name == "Snow_Segment")
                {
                    foreach (GameObject obj in snow_alpine.PGetChildGameObjects())
                    {
                        analyze_item(obj, "Alpine", ref h);
                    }
                }
            }

            if (desert_mesa.name == "Mesa" && desert_mesa.activeSelf)
            {
                if (desert_mesa.activeSelf)
                {
                    h.mapinfo.BiomeString += "M";
                }
                foreach (GameObject obj in desert_mesa.PGetChildGameObjects())
                {
                    if (obj.name == "Desert_Segment")
                    {
                        desert_mesa = obj;
                        break;
                    }
                }

                // Placeholders keep the loops below harmless when a Misc, Wall or Platteau child
                // is missing, since a fresh object has no children.
                GameObject miscroot = new GameObject();
                GameObject wallroot = new GameObject();
                GameObject platteauroot = new GameObject();
                GameObject platteau_props_root = new GameObject();

                foreach (GameObject obj in desert_mesa.PGetChildGameObjects())
                {
                    if (obj.name == "Misc")
                    {
                        miscroot = obj;
                    }
                    if (obj.name == "Wall")
                    {
                        wallroot = obj;
                    }
                    if (obj.name == "Platteau")
                    {
                        platteauroot = obj;
                    }
                }

                // If Wall has no Props child, wallroot stays on Wall, and the Wall object's own
                // children are analysed below instead.
                if (wallroot.name == "Wall")
                {
                    foreach (GameObject obj in wallroot.PGetChildGameObjects())
                    {
                        if (obj.name == "Props")
                        {
                            wallroot = obj;
                            break;
                        }
                    }
                }

                if (platteauroot.name == "Platteau")
                {
                    foreach (GameObject obj in platteauroot.PGetChildGameObjects())
                    {
                        if (obj.name == "Props")
                        {
                            platteau_props_root = obj;
                            break;
                        }
                    }
                }

                // All three sources report under the same Mesa key, so its list can mix entries
                // from Misc, wall props and plateau props.
                foreach (GameObject obj in miscroot.PGetChildGameObjects())
                {
                    analyze_item(obj, "Mesa", ref h);
                }
                foreach (GameObject obj in wallroot.PGetChildGameObjects())
                {
                    analyze_item(obj, "Mesa", ref h);
                }
                foreach (GameObject obj in platteau_props_root.PGetChildGameObjects())
                {
                    analyze_item(obj, "Mesa", ref h);
                }

                // The plateau path continues Platteau, Rocks, Timple; the Timple object carries
                // the DesertRockSpawner whose lists define which child names count as tomb
                // blockers or entrances.
                foreach (GameObject obj in platteauroot.PGetChildGameObjects())
                {
                    if (obj.name == "Rocks")
                    {
                        platteauroot = obj;
                        break;
                    }
                }

                if (platteauroot.name == "Rocks")
                {
                    foreach (GameObject obj in platteauroot.PGetChildGameObjects())
                    {
                        if (obj.name == "Timple")
                        {
                            platteauroot = obj;
                            break;
                        }
                    }
                }

                if (platteauroot.name == "Timple")
                {
                    platteauroot.TryGetComponent(out DesertRockSpawner spawner);

                    GameObject interactable_buttons_root = new GameObject();

                    foreach (GameObject obj in platteauroot.PGetChildGameObjects())
                    {
                        if (obj.name == "Enterences")
                        {
                            interactable_buttons_root = obj;
                            break;
                        }
                    }

                    foreach (GameObject obj in interactable_buttons_root.PGetChildGameObjects())
                    {
                        if (obj.name == "2")
                        {
                            interactable_buttons_root = obj;
                            break;
                        }
                    }

                    // Each child of Enterences/2 is compared by name with the spawner's blocker
                    // and entrance objects. A blocker match marks the tomb closed and an entrance
                    // match marks it open, with later children overwriting earlier ones. If
                    // nothing matches, Mesa_IsTombOpen is left as it was.
                    foreach (GameObject obj in interactable_buttons_root.PGetChildGameObjects())
                    {
                        /* we look for entrances or blockers */

                        foreach (GameObject blockerobj in spawner.blockerObjects)
                        {
                            if(obj.name == blockerobj.name)
                            {
                                h.mapinfo.Mesa_IsTombOpen = false;
                            }
                        }

                        foreach (GameObject enteranceobj in spawner.enterenceObjects)
                        {
                            if (obj.name == enteranceobj.name)
                            {
                                h.mapinfo.Mesa_IsTombOpen = true;
                            }
                        }
                    }
                }
            }



            if (volcano.name == "Volcano" || volcano.name == "Caldera")
            {
                if (volcano.activeSelf)
                {
                    h.mapinfo.BiomeString += "V";
                    // Volcano, Citadel and Unknown are not searched for variant objects. The null
                    // item only creates the biome's list, so the following Add does not fail on a
                    // missing key, and a fixed variant name is recorded instead.
                    analyze_item(null, "Volcano", ref h);

                    h.mapinfo.BiomeVariants["Volcano"].Add("default");
                }
            }

            if (rainbowbiome.activeSelf && rainbowbiome.GetComponent<Biome>() != null)
            {
                h.mapinfo.BiomeString += "C";
                analyze_item(null, "Citadel", ref h);

                h.mapinfo.BiomeVariants["Citadel"].Add("default");
            }

            // The unknown slot counts only when it is an active object with a Biome component,
            // which the placeholder never has; its name is logged for inspection.
            if (unknown.activeSelf && unknown.GetComponent<Biome>() != null)
            {

                h.mapinfo.BiomeString += "?";
                analyze_item(null, "Unknown", ref h);

                h.mapinfo.BiomeVariants["Unknown"].Add("?");

                Plugin.Log.LogWarning("we have unknown biome: " + unknown.name);
            }

            return h.mapinfo;

        }

        /// <summary>
        /// Holds the MapInfo being built, so helpers can update it through a ref parameter.
        /// </summary>
        private struct AnalyzedContext
        {
            public MapInfo mapinfo;
        }
        /// <summary>
        /// Creates an empty list for the biome key before the null check, so callers may pass a
        /// null item purely to register the biome. An active item is recorded under its remapped
        /// name once for each of the BiomeVariant and VariantObject components it carries; inactive
        /// items and items with neither component add nothing.
        /// </summary>
        private static void analyze_item(GameObject item, string biome, ref AnalyzedContext h)
        {
            if (!h.mapinfo.BiomeVariants.ContainsKey(biome))
            {
                h.mapinfo.BiomeVariants[biome] = new List<string>();
            }
            
            if(item == null)
            {
                return;
            }

            if (item.TryGetComponent<BiomeVariant>(out var script1) && item.activeSelf)
            {
                h.mapinfo.BiomeVariants[biome].Add(RemapVariant(item.name));
            }

            if (item.TryGetComponent<VariantObject>(out var script2) && item.activeSelf)
            {
                h.mapinfo.BiomeVariants[biome].Add(RemapVariant(item.name));
            }
        }
    }
}
