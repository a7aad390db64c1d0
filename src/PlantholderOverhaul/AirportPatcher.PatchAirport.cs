/*
 * PatchAirport turns the lobby's four planters into biome scenes and leaves its results in shared
 * static state: the four sign fields, the four planter fields and the gbs table of group objects.
 * Setup code must fill the overhaul root and planter-root fields before it runs, and
 * ProcessedMaterials and Plugin.Materials must already hold every material key looked up here.
 * Each group is created, made the spawn target through Spawner.SetParentObject, and then filled by
 * Spawn calls. Hazard spawns are gathered into lists that later passes strip of physics, network
 * and gameplay parts. The Alpine variant groups end inactive, and a final pass disables every
 * LODGroup.
 */
using Peak;
using Peak.Island;
using pworld.Scripts.Extensions;
using Photon.Pun;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static PlantholderOverhaul.Helpers;
using static PlantholderOverhaul.Plugin;
using Object = UnityEngine.Object;

namespace PlantholderOverhaul;

internal partial class AirportPatcher
{
    /// <summary>
    /// Rebuilds the four lobby planters as biome scenes. It hides stray scene objects and moves
    /// each planter under plantholder_overhaul. It then builds a group tree per biome, made of a
    /// Base group plus variant groups, and strips gameplay parts from the hazards.
    /// </summary>
    public static bool PatchAirport(
        UnityEngine.SceneManagement.Scene scene
    )
    {

        // Preconditions: the overhaul root and all four planter roots must already be set.
        // Failures throw rather than return false.
        if (plantholder_overhaul == null)
        {
            throw new Exception($"Can't patch the Airport: {nameof(plantholder_overhaul)} is null");
        }
        // Both precondition checks run before anything in the scene changes, so a throw at either
        // one leaves the lobby as it was. The later check on the PlantHolder children runs only
        // after siblings have been hidden, so it does not have this property.
        if (plantholder_AM_root == null || plantholder_TR_root == null || plantholder_VC_root == null || plantholder_S_root == null)
        {
            throw new Exception($"Can't patch the Airport: plantholders_root are null");
        }

        // These locals start unassigned. Each one gets its value inside its biome region before
        // any read. Several of them feed stripping passes that run only after every group that
        // adds to them has been built, so a list must stay declared at method level rather than
        // inside one group's block.
        GameObject? FlashPlant, NapberryBush;
        GameObject? Mesa_Base_Enterence_Open, Mesa_Idol, Mesa_Base_Enterence_Closed;
        GameObject? LavaPillar, NestEgg, Egg, VenusFlyTrap, EarlyWorm, RavenVoiceThief, frog_volcano;
        List<GameObject> shellbigs_Shore, jellyfishes_Shore, urchins_Shore;
        List<GameObject> lavariver_Tropics, shrooms_Tropics, sporeshrooms, thorns, poisonshrooms, thorns_ivy;
        List<GameObject> sporeshrooms_Roots, trunks_Roots, mushrooms_Roots, beetles_Roots;
        List<GameObject> geysers_Alpine, horsetails_Alpine, lavariver_Alpine, spikes_Alpine;
        List<GameObject> dynamites_Mesa, tornadoes_Mesa, scorpions_Mesa, tumblers_Mesa, cacti_Mesa;
        List<GameObject> eggs_Volcano, belltowers_Volcano, ravenEggs_Volcano;
        // The two volcano materials are fetched from Plugin.Materials only inside the Volcano
        // region, right before the recolor pass that copies shader and properties from mat_rock.
        Material mat_rock, mat_rock_hot;
        Renderer[] Volcano_renderers;

        // Only root objects of the scene are searched. A Desert_Rock 9 nested under another object
        // is left alone.
        GameObject[] roots = scene.GetRootGameObjects();
        // Every root named exactly Desert_Rock 9 is hidden, not just the first one found. The
        // object stays in the scene, inactive, so anything that still holds a reference to it can
        // switch it back on.
        foreach (var go in roots)
        {
            if (go == null) continue;

            if (go.name == "Desert_Rock 9")
            {
                go.SetActive(false);
            }
        }
        // trash_1_4 and board are optional and skipped when unset.
        if (trash_1_4 != null) trash_1_4.SetActive(false);

        if (board != null)
        {
            // GetComponent's result is used without a check, so a board that is set must carry a
            // Renderer on its own root object or the next line throws.
            Renderer board_renderer = board.GetComponent<Renderer>();
            // Both slots get the same per-renderer instance. Reading .material creates that
            // instance if the renderer only had a shared one.
            board_renderer.SetMaterials(new List<Material>(2) { board_renderer.material, board_renderer.material });
            // The four planters below are given the same layer 21.
            board.SetLayer(21, makeActive: false);
        }

        // Each label is created only when its field is unset, so a second run reuses the label
        // that already exists.
        if (text_AM == null)
        {
            // CreateTextInWorld receives the label text, a world position and the overhaul root as
            // parent. The two \n breaks split this text over three lines, and the colour tag tints
            // only the word error.
            text_AM = CreateTextInWorld("i assume there\nis an <#ff2222>error</color>;\nalpine/mesa", new Vector3(-20.4455f, 3.5f, 53.16f), plantholder_overhaul.transform);
            // Host's show command prints each sign under this name, followed by its TextMeshPro
            // text with every line break indented.
            text_AM.name = "Text near Alpine/Mesa";
            // eulerAngles sets a world-space rotation, so each label faces the same way whatever
            // rotation the overhaul root has. The four labels use yaws of 270, 90, 180 and 90
            // degrees.
            text_AM.transform.eulerAngles = new Vector3(0, 270, 0);
        }
        if (text_TR == null)
        {
            text_TR = CreateTextInWorld("i assume there\nis an <#ff2222>error</color>;\ntropics/roots", new Vector3(14.5649f, 3.18f, 58.63f), plantholder_overhaul.transform);
            text_TR.name = "Text near Tropics/Roots";
            text_TR.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        if (text_VC == null)
        {
            // The Volcano/Gloom and Shore labels are single lines, unlike the three-line labels
            // for the two shared planters above, and both sit lower, at y 1.06.
            text_VC = CreateTextInWorld("there is an <#ff2222>error</color>; volcano/gloom", new Vector3(-17.83f, 1.06f, 72.89f), plantholder_overhaul.transform);
            text_VC.name = "Text near Volcano/Gloom";
            text_VC.transform.eulerAngles = new Vector3(0, 180, 0);
        }
        if (text_S == null)
        {
            text_S = CreateTextInWorld("there is an <#ff2222>error</color>; shore", new Vector3(1.91f, 1.06f, 78.61f), plantholder_overhaul.transform);
            text_S.name = "Text near Shore";
            text_S.transform.eulerAngles = new Vector3(0, 90, 0);
        }

        // Every child not named PlantHolder is hidden, not destroyed, and null children are
        // skipped. If more than one child is named PlantHolder, the last one visited is kept.
        foreach (var child_go_am in (plantholder_AM_root.PGetChildGameObjects()))
        {
            // Unity's == null also treats a destroyed child as null, so a child destroyed earlier
            // is skipped here instead of being renamed or hidden.
            if (child_go_am == null) continue;
            if (child_go_am.name != "PlantHolder")
            {
                child_go_am.SetActive(false);
            }
            else
            {
                plantholder_AM = child_go_am;
            }
        }
        // The Tropics/Roots, Volcano/Gloom and Shore roots get the same pass, and each loop writes
        // only its own planter field, so one root's children can never fill another planter.
        foreach (var child_go_tr in plantholder_TR_root.PGetChildGameObjects())
        {
            if (child_go_tr == null) continue;
            if (child_go_tr.name != "PlantHolder")
            {
                child_go_tr.SetActive(false);
            }
            else
            {
                plantholder_TR = child_go_tr;
            }
        }
        foreach (var child_go_vc in plantholder_VC_root.PGetChildGameObjects())
        {
            if (child_go_vc == null) continue;

            if (child_go_vc.name != "PlantHolder")
            {
                child_go_vc.SetActive(false);
            }
            else
            {
                plantholder_VC = child_go_vc;
            }
        }
        foreach (var child_go_s in (plantholder_S_root.PGetChildGameObjects()))
        {
            if (child_go_s == null) continue;

            if (child_go_s.name != "PlantHolder")
            {
                child_go_s.SetActive(false);
            }
            else
            {
                plantholder_S = child_go_s;
            }
        }

        // This check runs after the siblings have already been hidden, so throwing here leaves
        // them hidden.
        if (plantholder_AM == null || plantholder_TR == null || plantholder_VC == null || plantholder_S == null)
        {
            throw new Exception($"Can't patch the Airport: plantholders are null");
        }

        // Setting Transform.parent keeps world position, rotation and scale, so the planters stay
        // where they stood. The spawn coordinates below are in the same world space as the label
        // positions above.
        plantholder_AM.transform.parent = plantholder_overhaul.transform;
        plantholder_TR.transform.parent = plantholder_overhaul.transform;
        plantholder_VC.transform.parent = plantholder_overhaul.transform;
        plantholder_S.transform.parent = plantholder_overhaul.transform;

        // Renaming happens after the move. Because each planter now sits under the overhaul root,
        // a later pass over the old root's children would not reach it, whatever its name.
        plantholder_AM.name = $"Plantholder (Alpine/Mesa)"; plantholder_AM.SetLayer(21, makeActive: false);
        plantholder_TR.name = $"Plantholder (Tropics/Roots)"; plantholder_TR.SetLayer(21, makeActive: false);
        plantholder_VC.name = $"Plantholder (Volcano/Gloom)"; plantholder_VC.SetLayer(21, makeActive: false);
        plantholder_S.name = $"Plantholder (Shore)"; plantholder_S.SetLayer(21, makeActive: false);

        #region Shore

        // Each biome gets a root under its planter, a Base group and sibling groups for the
        // variants. The gbs keys are unique, but GameObject names such as Base and Default repeat
        // across biomes, so look groups up by key, not by name.
        gbs["Shore"] = new($"Shore"); gbs["Shore"].transform.parent = plantholder_S.transform;

        // Base
        gbs["Shore_Base"] = new($"Base"); gbs["Shore_Base"].transform.parent = gbs["Shore"].transform;
        // Each SetParentObject call starts a new group, and the Spawn calls that follow fill it. A
        // spawn moved across one of these calls ends up in a different group.
        Spawner.SetParentObject(gbs["Shore_Base"]);
        {
            // Each Spawn call here takes a prefab name, a position, Euler angles in degrees and a
            // uniform scale. The two Rock_Lil.002 copies differ only in height and scale, 0.06
            // against 0.04.
            Spawner.Spawn("Rock_Lil.001", new(2.5f, 1.11f, 77.41f), new(0, 270, 0), 0.06f);
            Spawner.Spawn("Rock_Lil.002", new(2.66f, 0.86f, 78.01f), new(0, 0, 0), 0.06f);
            Spawner.Spawn("Rock_Lil.002", new(2.58f, 1.67f, 77.53f), new(0, 0, 0), 0.04f);

            // The coconut spawned next sits about 2.76 above this palm's base, at y 3.87 against
            // 1.11, and is scaled to 0.3.
            Spawner.Spawn("Jungle_PalmTree_Thin", new(2.46f, 1.11f, 78.75f), new(0, 0, 0), 0.25f);
            // DestroyImmediate removes each part within this call, before it gets a frame to run.
            // Unity will not remove a component that another component on the same object still
            // requires, so reordering these lines can leave some parts in place.
            GameObject? coconut = Spawner.Spawn("Coconut", new(2.37f, 3.87f, 78.84f), new(0, 0, 0), 0.3f);
            Object.DestroyImmediate(coconut?.GetComponent<Bonkable>());
            Object.DestroyImmediate(coconut?.GetComponent<Breakable>());
            Object.DestroyImmediate(coconut?.GetComponent<PhotonView>());
            Object.DestroyImmediate(coconut?.GetComponent<Rigidbody>());
            Object.DestroyImmediate(coconut?.GetComponent<ItemPhysicsSyncer>());
            Object.DestroyImmediate(coconut?.GetComponent<Peak.ItemOptimizer>());
            Object.DestroyImmediate(coconut?.GetComponent<Item>());

            // This Basalt Cluster is the only Base spawn rotated on all three axes. The second
            // cluster stays unrotated at a third of its scale, 0.025 against 0.075.
            Spawner.Spawn("Basalt Cluster", new(2.52f, 1.43f, 78.07f), new(9.63f, 0.91f, 10.78f), 0.075f);
            Spawner.Spawn("Basalt Cluster 02", new(2.61f, 1.77f, 77.16f), new(0, 0, 0), 0.025f);

            // The integer overload of Random.Range excludes its upper bound, so each yaw is a
            // whole degree from 0 to 358.
            Spawner.Spawn("Shell Small", new(2.92f, 1.11f, 79.25f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Shell Small", new(2.11f, 1.11f, 79.37f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Shell Small", new(2.72f, 1.11f, 80.37f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Shell Small", new(2.29f, 1.11f, 80.3f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

            // Both halves are switched on after spawning, so they show even if the spawned object
            // comes out inactive. The ?. skips the call when Spawn returns null.
            Spawner.Spawn("Back Half", new(2.58f, 1.11f, 79.73f), new(270, 120, 0), 0.05f)?.SetActive(true);
            Spawner.Spawn("front half", new(2.26f, 1.16f, 80.18f), new(270, 75, 0), 0.05f)?.SetActive(true);
            // BingBong gets the same stripping as the coconut, plus its own BingBong and
            // Action_AskBingBong components.
            GameObject? bing_bong = Spawner.Spawn("BingBong", new(2.55f, 1.14f, 80.34f), new(90, 38f, 0), 0.1f);
            Object.DestroyImmediate(bing_bong?.GetComponent<PhotonView>());
            Object.DestroyImmediate(bing_bong?.GetComponent<Rigidbody>());
            Object.DestroyImmediate(bing_bong?.GetComponent<BingBong>());
            Object.DestroyImmediate(bing_bong?.GetComponent<ItemPhysicsSyncer>());
            Object.DestroyImmediate(bing_bong?.GetComponent<Peak.ItemOptimizer>());
            Object.DestroyImmediate(bing_bong?.GetComponent<Item>());
            Object.DestroyImmediate(bing_bong?.GetComponent<Action_AskBingBong>());

            // The two Driftwood pieces differ only in position and a 120 degree yaw. Neither is
            // collected in a list, so no later pass alters them.
            Spawner.Spawn("Driftwood", new(2.55f, 1.11f, 79.4f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("Driftwood", new(2.46f, 1.11f, 78.48f), new(0, 120, 0), 0.1f);

            // These objects are collected so the stripping loops after the variant groups reach
            // them along with any added later. Spawn results may be null. Each capacity matches
            // the initializer count, and later Add calls just grow the list.
            shellbigs_Shore = new(3)
            {
                Spawner.Spawn("Shell Big", new(2.94f, 1.14f, 79.85f), new(58, 335, 357), 0.1f),
                Spawner.Spawn("Shell Big", new(2.11f, 1.13f, 79.57f), new(13, 97, 13), 0.1f),
                Spawner.Spawn("Shell Big", new(2.86f, 1.13f, 80.41f), new(13, 211, 13), 0.1f),
            };

            // Three of these jellyfish lie flat at y 1.11. The other three sit higher, from y 1.29
            // to 1.69, with tilted rotations. All six go through the Shore jellyfish pass.
            jellyfishes_Shore = new(6)
            {
                Spawner.Spawn("SlipperyJellyfish", new(2.78f, 1.11f, 79.14f), new(0, 0, 0), 0.1f),
                Spawner.Spawn("SlipperyJellyfish", new(2.51f, 1.11f, 80.09f), new(0, 0, 0), 0.1f),
                Spawner.Spawn("SlipperyJellyfish", new(2.26f, 1.11f, 79.47f), new(0, 0, 0), 0.1f),
                Spawner.Spawn("SlipperyJellyfish", new(2.29f, 1.29f, 78.15f), new(10.57f, 3.94f, 40.77f), 0.1f),
                Spawner.Spawn("SlipperyJellyfish", new(2.22f, 1.53f, 77.22f), new(0.02f, 0.01f, 53.83f), 0.1f),
                Spawner.Spawn("SlipperyJellyfish", new(2.85f, 1.69f, 77.03f), new(345.58f, 6.83f, 309.49f), 0.1f),
            };

            // The base urchins are scaled at 0.5, five times most Shore props. This list later
            // gains the two RealSalt urchins, so the urchin pass covers four objects when every
            // spawn succeeds.
            urchins_Shore = new(2)
            {
                Spawner.Spawn("Urch", new(2.85f, 1.11f, 77f), new(0, 0, 0), 0.5f),
                Spawner.Spawn("Urch", new(2.76f, 1.48f, 77.8f), new(37.73f, 351.35f, 335.04f), 0.5f),
            };
        }

        // Bushes
        gbs["Shore_Bushes"] = new($"Bushes"); gbs["Shore_Bushes"].transform.parent = gbs["Shore"].transform;
        // Bushes, SnakeBeach, RealSalt and JellyHell are all direct children of the Shore root and
        // siblings of Base. Each one begins a fresh spawn target, so its objects never land in
        // Base.
        Spawner.SetParentObject(gbs["Shore_Bushes"]);
        {
            // The four beach bushes are not collected, so they keep every component they were
            // spawned with.
            Spawner.Spawn("berrybush Beach", new(2.29f, 1.32f, 78.04f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("berrybush Beach", new(2.79f, 1.7f, 77.24f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("berrybush Beach", new(2.84f, 1.11f, 78.91f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("berrybush Beach", new(2.17f, 1.11f, 79.71f), new(0, 0, 0), 0.1f);

        }

        // Snake
        gbs["Shore_Snake"] = new($"SnakeBeach"); gbs["Shore_Snake"].transform.parent = gbs["Shore"].transform;
        // The seven RockFinal pieces use a scale of 0.0075, far below the 0.06 of the Base rocks.
        // Two of them stand at ground height, y 1.11, and the rest are stacked higher with tilted
        // rotations.
        Spawner.SetParentObject(gbs["Shore_Snake"]);
        {
            Spawner.Spawn("RockFinal", new(2.41f, 1.92f, 77.24f), new(313.39f, 335.57f, 53.36f), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.49f, 2.22f, 77.26f), new(36.14f, 32.53f, 83.61f), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.38f, 2.49f, 77.55f), new(70.49f, 269.96f, 250.46f), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.61f, 2.46f, 77.86f), new(83.94f, 263.13f, 257.15f), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.15f, 1.11f, 76.95f), new(0, 0, 0), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.34f, 1.64f, 77.16f), new(356.62f, 358.78f, 39.54f), 0.0075f);
            Spawner.Spawn("RockFinal", new(2.24f, 1.11f, 78.99f), new(0, 0, 0), 0.0075f);

            // These two bushes sit at about y 2.6, above the highest RockFinal piece at 2.49.
            Spawner.Spawn("berrybush Variant", new(2.32f, 2.61f, 77.38f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("berrybush Variant", new(2.77f, 2.65f, 78.11f), new(0, 0, 0), 0.1f);

            // These two jellyfish are not added to jellyfishes_Shore, so the later pass leaves
            // their SlipperyJellyfish components enabled.
            Spawner.Spawn("SlipperyJellyfish", new(2.55f, 2.19f, 76.91f), new(338.75f, 8.19f, 318.22f), 0.1f);
            Spawner.Spawn("SlipperyJellyfish", new(2.27f, 2.6f, 77.84f), new(25.56f, 6.15f, 26.65f), 0.1f);

            // The crooked palm stands at y 2.65, level with the raised bushes, and is scaled to
            // 0.1.
            Spawner.Spawn("Jungle_PalmTree_Crook", new(2.63f, 2.65f, 77.68f), new(0, 0, 0), 0.1f);
        }
        // Real Salt
        gbs["Shore_RealSalt"] = new($"RealSalt"); gbs["Shore_RealSalt"].transform.parent = gbs["Shore"].transform;
        Spawner.SetParentObject(gbs["Shore_RealSalt"]);
        {
            // These are added to the Base urchin list so the urchin pass also reaches them, even
            // though they sit in RealSalt.
            urchins_Shore.Add(Spawner.Spawn("Urch", new(2.8f, 1.2f, 78.43f), new(0, 0, 0), 0.5f));
            urchins_Shore.Add(Spawner.Spawn("Urch", new(2.69f, 1.98f, 77.35f), new(0, 0, 0), 0.5f));

            // The single Dolo spawn is not collected, so no pass after this group alters it.
            Spawner.Spawn("Dolo", new(2.34f, 1.18f, 79.11f), new(30, 15, 0), 0.05f);
        }
        // Jelly Hell
        gbs["Shore_JellyHell"] = new($"JellyHell"); gbs["Shore_JellyHell"].transform.parent = gbs["Shore"].transform;
        // Every jellyfish spawned here goes straight into jellyfishes_Shore through Add. None of
        // the JellyHell jellyfish therefore keeps an enabled SlipperyJellyfish component.
        Spawner.SetParentObject(gbs["Shore_JellyHell"]);
        {
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.2f, 1.11f, 78.97f), new(0, 0, 0), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.2f, 1.11f, 78.32f), new(0, 0, 0), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.56f, 1.24f, 78.45f), new(43.82f, 22.5f, 52.63f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.27f, 1.6f, 77.9f), new(41.29f, 13.41f, 34.65f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.49f, 1.63f, 76.93f), new(324.1f, 358.19f, 5.6f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.6f, 2.06f, 77.4f), new(359.07f, 0.24f, 330.95f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.6f, 1.98f, 77.8f), new(28.66f, 357.54f, 350.4f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.97f, 1.31f, 78.24f), new(22.26f, 353.55f, 328.02f), 0.1f));
            jellyfishes_Shore.Add(Spawner.Spawn("SlipperyJellyfish", new(2.19f, 1.11f, 79.01f), new(0, 0, 0), 0.1f));
        }

        // Disable all physics here we return to
        foreach (var urchin in urchins_Shore)
        {
            if (urchin is null) continue;

            // GetComponentsInChildren includes the urchin itself. If the root carries a
            // MeshRenderer, the whole urchin is deactivated, not just its parts. The list also
            // holds the two RealSalt urchins.
            urchin.GetComponentsInChildren<MeshRenderer>().ForEach(mr => mr.gameObject.SetActive(false));
        }
        // Only jellyfish collected in jellyfishes_Shore are covered: the six from Base and the
        // nine from JellyHell.
        foreach (var jelly in jellyfishes_Shore)
        {
            if (jelly is null) continue;

            // The SlipperyJellyfish component is only disabled, not removed, so it stays on the
            // object with its settings.
            jelly.GetComponentsInChildren<SlipperyJellyfish>().ForEach(sj =>
            {
                sj.enabled = false; 
            });
        }
        // Big shells lose their network, physics and item parts. Unlike the loops above there is
        // no skip, so a null entry is passed on through ?. instead.
        foreach (var shellbig in shellbigs_Shore)
        {
            Object.DestroyImmediate(shellbig?.GetComponent<PhotonView>());
            Object.DestroyImmediate(shellbig?.GetComponent<Rigidbody>());
            Object.DestroyImmediate(shellbig?.GetComponent<ItemPhysicsSyncer>());
            Object.DestroyImmediate(shellbig?.GetComponent<Item>());
            Object.DestroyImmediate(shellbig?.GetComponent<ItemOptimizer>());
        }

        #endregion

        #region Tropics

        // A group GameObject is created at the world origin with no rotation, and assigning its
        // parent keeps that world pose, whatever transform the planter itself has. Every group in
        // this method is set up the same way.
        gbs["Tropics"] = new($"Tropics"); gbs["Tropics"].transform.parent = plantholder_TR.transform;
        // Base
        gbs["Tropics_Base"] = new($"Base"); gbs["Tropics_Base"].transform.parent = gbs["Tropics"].transform;
        
        // Base Rocks
        gbs["Tropics_Base_Rocks"] = new($"Rocks"); gbs["Tropics_Base_Rocks"].transform.parent = gbs["Tropics_Base"].transform;
        // Unlike Shore, Tropics Base holds its spawns in sub-groups one level down. Their gbs keys
        // add the sub-group name, as in Tropics_Base_Rocks, so each sub-group can be looked up on
        // its own.
        Spawner.SetParentObject(gbs["Tropics_Base_Rocks"]);
        {
            // ErikTower is spawned at scale 1, while every other Tropics rock uses 0.05 to 0.12.
            Spawner.Spawn("ErikTower", new(9.57f, 1.57f, 55.44f), new(0, 287, 0), 1f);
            Spawner.Spawn("Rock_Lil.001", new(11.21f, 1.35f, 55.12f), new(0, 142, 0), 0.12f);
            Spawner.Spawn("Rock_Lil.002", new(12.92f, 1.57f, 54.91f), new(0, 53, 0), 0.12f);
            Spawner.Spawn("Rock_Round2", new(11.88f, 3.04f, 54.5f), new(0, 86.5f, 0), 0.05f);
            Spawner.Spawn("Rock_Round", new(13.3f, 3.39f, 54.6f), new(0, 0, 0), 0.05f);
            // This rock is placed at y 0.41, lower than the other Tropics rocks, which sit between
            // y 1.35 and 3.39.
            Spawner.Spawn("Rock_Round11", new(13.37f, 0.41f, 56f), new(0, 329, 0), 0.05f);

        }

        // Base Trees
        gbs["Tropics_Base_Trees"] = new($"Trees"); gbs["Tropics_Base_Trees"].transform.parent = gbs["Tropics_Base"].transform;
        Spawner.SetParentObject(gbs["Tropics_Base_Trees"]);
        {
            // Each PGetRandom call draws separately, so the nine trees can be different models.
            Spawner.Spawn(tropics_willows.PGetRandom(), new(10.2f, 2.54f, 55.89f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(9.82f, 3.86f, 55.13f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(8.78f, 3.62f, 54.91f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(10.28f, 1.45f, 56.82f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(13.85f, 1.49f, 57.19f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(12.83f, 1.75f, 56.63f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(11.83f, 1.45f, 57.13f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(11.83f, 3.59f, 55.74f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(12.88f, 3.96f, 55.13f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

            // The achievement zones are disabled before the children are deactivated.
            // GetComponentsInChildren skips inactive objects by default, so swapping these two
            // steps would miss any zone that sits on a child.
            GameObject? tree = Spawner.Spawn("Jungle_GiantTree 1", new(11.05f, 3.88f, 55.25f), new(0, 328, 0), 0.025f);
            if (tree != null)
            {
                tree.GetComponentsInChildren<GiantTreeAchievementZone>().ForEach(gt => gt.enabled = false);
                // Only the objects PGetChildGameObjects returns are deactivated. The tree root
                // itself stays active and visible.
                tree.PGetChildGameObjects().ForEach(go => go.SetActive(false));
            }

            // The three palms draw from tropics_palms the same way the willows draw from
            // tropics_willows: each call makes its own pick.
            Spawner.Spawn(tropics_palms.PGetRandom(), new(10.98f, 1.45f, 57.1f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_palms.PGetRandom(), new(12.96f, 1.72f, 57.13f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_palms.PGetRandom(), new(11.86f, 1.45f, 56.68f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
        }

        // Sporeshrooms
        gbs["Tropics_Base_Shrooms"] = new($"SporeShrooms"); gbs["Tropics_Base_Shrooms"].transform.parent = gbs["Tropics_Base"].transform;
        Spawner.SetParentObject(gbs["Tropics_Base_Shrooms"]);
        {
            // The float overload of Random.Range includes both ends, so each scale is between 0.09
            // and 0.11.
            sporeshrooms = new(9)
            {
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(13.39f, 1.51f, 57.2f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(13.21f, 2.37f, 55.67f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(12.25f, 1.45f, 57.09f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(10.49f, 2.05f, 55.75f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(11.79f, 3.44f, 55.97f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(12.76f, 4.18f, 54.67f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(9.49f, 1.66f, 56.38f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(8.78f, 3.3f, 54.95f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn(tropics_sporeshrooms.PGetRandom(), new(9.51f, 3.24f, 54.91f), new(0f, UnityEngine.Random.Range(0, 359), 0f), UnityEngine.Random.Range(0.09f, 0.11f)),
            };
        }

        // Thorns
        gbs["Tropics_Base_Thorns"] = new($"Thorns"); gbs["Tropics_Base_Thorns"].transform.parent = gbs["Tropics_Base"].transform;
        // Each thorn is rotated at random on all three axes, every angle a whole degree from 0 to
        // 358, and keeps scale 1.
        Spawner.SetParentObject(gbs["Tropics_Base_Thorns"]);
        {
            // These thorns are kept in a list so the CollisionModifier pass at the end of the
            // Tropics region reaches them, along with the Thorny ones added later. The Ivy thorns
            // go to thorns_ivy and are not part of that pass.
            thorns = new(2)  {
            Spawner.Spawn("Jungle_Thorns_Nice", new(11.34f, 1.46f, 55.18f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f),
            Spawner.Spawn("Jungle_Thorns_Nice", new(11.59f, 1.86f, 55.01f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f)
            };
        }

        // Vegetation
        gbs["Tropics_Base_Vegetation"] = new($"Vegetation"); gbs["Tropics_Base_Vegetation"].transform.parent = gbs["Tropics_Base"].transform;
        // The sixteen vegetation spawns are not collected in any list. Most stand at ground
        // height, and several sit higher, between y 2.47 and 4.15.
        Spawner.SetParentObject(gbs["Tropics_Base_Vegetation"]);
        {
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(13.44f, 1.67f, 56.84f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(13.27f, 1.68f, 56.94f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(13.37f, 1.61f, 57.03f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(14.31f, 1.45f, 57.12f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(12.15f, 1.45f, 56.64f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(13.12f, 1.69f, 56.61f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(10.1f, 1.45f, 56.28f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(10.16f, 1.45f, 56.49f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(9.94f, 1.45f, 56.46f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.42f, 3.75f, 55.57f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.65f, 3.69f, 55.54f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.57f, 3.66f, 55.63f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.38f, 4.15f, 54.77f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.66f, 4.1f, 54.78f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(12.72f, 2.47f, 55.66f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(10.08f, 3.26f, 55.12f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
        }

        // Default
        gbs["Tropics_default"] = new($"Default"); gbs["Tropics_default"].transform.parent = gbs["Tropics"].transform;

        // Lava
        gbs["Tropics_lava"] = new($"Lava"); gbs["Tropics_lava"].transform.parent = gbs["Tropics"].transform;
        // Tropics Default above receives no spawns, because this SetParentObject call moves the
        // target on to Lava. Default therefore stays an empty group.
        Spawner.SetParentObject(gbs["Tropics_lava"]);
        {
            // Both rivers are spawned far from the lobby at y = 170. They are moved into the
            // planter only after they have been built and shrunk.
            lavariver_Tropics = new(2) {
            Spawner.Spawn("LavaRiver Variant_NoLight", new(57f, 170f, 105f), new(0, 0, 0), 1f),
            Spawner.Spawn("LavaRiver Variant_NoLight", new(105f, 170f, 105f), new(0, 38, 0), 1f)
            };
            foreach (var lavariver in lavariver_Tropics)
            {
                if (lavariver == null) continue;

                // maxLength is set before Spawn() so the river is built with it. The scale is
                // applied after building, so a length of 50 comes out as 50 × 0.05 = 2.5 in the
                // planter.
                LavaRiver component = lavariver.GetComponent<LavaRiver>();
                // GetComponent's result is used directly, so each spawned river must carry a
                // LavaRiver component on its root.
                component.maxLength = 50f;
                component.Spawn();
                lavariver.transform.localScale = new(0.05f, 0.05f, 0.05f);

                // GetComponentsInChildren includes the river root and anything Spawn() just built
                // under it, as long as that object is active.
                lavariver.GetComponentsInChildren<CollisionModifier>().ForEach(cm => cm.enabled = false);
                // Disabling the LOD groups stops them switching levels by on-screen size, which
                // matters for a model shrunk to 5%. The final pass at the end of the method does
                // the same for everything under plantholder_overhaul.
                lavariver.GetComponentsInChildren<LODGroup>().ForEach(lod => lod.enabled = false);
            }
            // The indices follow the initializer order: [0] is the first spawn and [1] the second.
            // The ?. skips a river whose spawn returned null. Position is set after scaling, so
            // the 0.05 scale does not move it.
            lavariver_Tropics[0]?.transform.position = new Vector3(10.62f, 3.15f, 55.62f);
            // The two rivers end 1.54 apart on x, at 10.62 and 12.16, with almost the same height
            // and the same z.
            lavariver_Tropics[1]?.transform.position = new Vector3(12.16f, 3.24f, 55.62f);
        }

        // Pillars
        gbs["Tropics_pillars"] = new($"Pillars"); gbs["Tropics_pillars"].transform.parent = gbs["Tropics"].transform;
        Spawner.SetParentObject(gbs["Tropics_pillars"]);
        {
            // The CliffPillar uses a fixed yaw of 180 and scale 0.01. The two Pillar spawns get a
            // random yaw and a float scale from 0.012 to 0.018, both ends included.
            Spawner.Spawn("CliffPillar", new(13.11f, 2.72f, 56.8f), new(0, 180, 0), 0.01f);

            Spawner.Spawn("Pillar", new(13.92f, 1.45f, 56.44f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.012f, 0.018f));
            Spawner.Spawn("Pillar", new(10.89f, 1.45f, 56.44f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.012f, 0.018f));

            // These two vegetation spawns belong to Pillars, not to the Vegetation sub-group, so
            // they are children of this group and go inactive with it.
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(12.97f, 3.83f, 55.89f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(13.12f, 3.9f, 56.65f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

        }

        // Thorny
        gbs["Tropics_thorny"] = new($"Thorny"); gbs["Tropics_thorny"].transform.parent = gbs["Tropics"].transform;
        Spawner.SetParentObject(gbs["Tropics_thorny"]);
        {
            // These use the same positions as the two base thorns. They go into the base list
            // rather than a new one.
            thorns.Add(Spawner.Spawn("Jungle_Thorns", new(11.34f, 1.46f, 55.18f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f));
            thorns.Add(Spawner.Spawn("Jungle_Thorns", new(11.59f, 1.86f, 55.01f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f));
        }

        // Bombs
        gbs["Tropics_bombs"] = new($"Bombs"); gbs["Tropics_bombs"].transform.parent = gbs["Tropics"].transform;
        Spawner.SetParentObject(gbs["Tropics_bombs"]);
        {
            // A capacity of 49 equals the entries: 26 + 17 + 1 explosive mushrooms, plus 5 plain
            // spore mushrooms.
            shrooms_Tropics = new(49)
            {
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(14.03f, 1.45f, 56.2f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(14.16f, 1.45f, 56.42f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.77f, 1.51f, 56.64f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(14.11f, 1.45f, 57.17f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.53f, 1.6f, 56.49f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.19f, 1.45f, 57.12f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.54f, 1.45f, 56.39f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.66f, 1.45f, 56.61f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.1f, 2.05f, 55.73f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.18f, 1.91f, 56.17f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.75f, 2.39f, 55.62f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.94f, 2.43f, 55.83f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.19f, 2.82f, 56.11f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.84f, 3.35f, 55.52f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.02f, 3.27f, 55.81f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.96f, 3.45f, 55.69f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.46f, 2.13f, 55.58f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.58f, 1.53f, 55.99f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.51f, 1.45f, 56.46f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.22f, 1.45f, 57.06f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.07f, 1.45f, 55.34f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(8.77f, 1.45f, 54.43f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(8.72f, 2.42f, 54.91f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(8.66f, 3.03f, 55.24f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.23f, 3.56f, 55.86f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.81f, 3.88f, 55.01f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),

                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.73f, 2.64f, 55.33f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.25f, 2.64f, 55.34f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.02f, 2.46f, 55.67f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.27f, 2.5f, 55.55f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.62f, 2.55f, 55.49f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.91f, 2.51f, 55.64f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.32f, 4.16f, 55.14f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.18f, 3.89f, 54.87f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.85f, 3.47f, 55.92f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.73f, 3.38f, 56.04f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.01f, 3.25f, 56.05f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.5f, 3.23f, 56.22f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.27f, 3.04f, 55.99f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.67f, 3.04f, 56.32f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.34f, 3.99f, 55.35f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.02f, 4.11f, 54.64f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.71f, 3.99f, 54.67f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),

                Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.67f, 3.68f, 55.23f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),

                Spawner.Spawn("Jungle_SporeMushroom", new(11.98f, 3.78f, 55.2f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(13.03f, 2.63f, 55.43f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(14.13f, 1.43f, 56.93f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(11.26f, 1.43f, 56.74f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(10.58f, 2.29f, 55.5f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
            };
            // This replaces each random spawn scale with a flat local scale of 0.88. The lambda
            // has no null check, so every entry must be non-null here.
            shrooms_Tropics.ForEach(shroom => shroom.transform.localScale = new(0.88f, 0.88f, 0.88f));
        }

        // Ivy
        gbs["Tropics_ivy"] = new($"Ivy"); gbs["Tropics_ivy"].transform.parent = gbs["Tropics"].transform;
        // Ivy spawns three kinds of object: eleven spore mushrooms, two thorns drawn from
        // tropics_thorns and fifteen poison ivy plants.
        Spawner.SetParentObject(gbs["Tropics_ivy"]);
        {
            poisonshrooms = new(11)
            {
                Spawner.Spawn("Jungle_SporeMushroom", new(13.75f, 1.51f, 56.48f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(12.5f, 1.52f, 56.96f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(12.9f, 2.46f, 55.7f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(11.72f, 3.04f, 56.33f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(13.06f, 3.98f, 55.2f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(10.73f, 3.99f, 55.17f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(10.81f, 2.39f, 55.69f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(10.89f, 1.45f, 56.7f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(9.71f, 1.45f, 56.71f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(8.5f, 2.2f, 54.75f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
                Spawner.Spawn("Jungle_SporeMushroom", new(9.53f, 3.81f, 55.27f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f)),
            };

            // These two thorns reuse the positions of the Base and Thorny thorns. When all spawns
            // succeed, three thorn objects share each of the two spots.
            thorns_ivy = new(2)
            {
                Spawner.Spawn(tropics_thorns.PGetRandom(), new(11.34f, 1.46f, 55.18f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f),
                Spawner.Spawn(tropics_thorns.PGetRandom(), new(11.59f, 1.86f, 55.01f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 1f)
            };

            poisonshrooms.ForEach((shroom, i) => { });
            // Each scale is set through the list index. There is no null guard, so a failed spawn
            // throws here.
            thorns_ivy.ForEach((t, i) => thorns_ivy[i].transform.localScale = new(0.9f, 0.9f, 0.9f));

            // The poison ivy plants are not collected. Each keeps scale 0.1 and a random yaw.
            Spawner.Spawn("Jungle_PoisonIvy", new(13.37f, 1.69f, 56.74f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(13.2f, 1.69f, 56.99f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(13.45f, 1.59f, 56.99f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(11.56f, 1.45f, 57.33f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(12.29f, 1.45f, 56.78f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(10.68f, 1.45f, 56.97f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(9.31f, 1.97f, 56.34f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(8.98f, 3.63f, 55.17f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(11.71f, 3.83f, 55.34f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

            // The last six ivy plants sit higher up, between y 3.12 and 4.08.
            Spawner.Spawn("Jungle_PoisonIvy", new(11.57f, 3.87f, 55.37f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(11.64f, 3.69f, 55.55f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(12.51f, 3.93f, 54.83f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(12.41f, 3.82f, 55.02f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(11.88f, 3.12f, 56.22f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn("Jungle_PoisonIvy", new(10.58f, 4.08f, 55.04f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
        }

        // Sky jungle
        gbs["Tropics_skyjungle"] = new($"SkyJungle"); gbs["Tropics_skyjungle"].transform.parent = gbs["Tropics"].transform;
        // SkyJungle places rocks at 0.015 and willows up to y 5.63, above the Base trees, which
        // reach at most y 3.96.
        Spawner.SetParentObject(gbs["Tropics_skyjungle"]);
        {
            Spawner.Spawn("Rock_Round.002", new(12.88f, 4.79f, 55.77f), new(0, 0, 0), 0.015f);
            Spawner.Spawn("Rock_Round.002", new(10.19f, 4.99f, 56.69f), new(0, 255, 0), 0.015f);
            Spawner.Spawn("Rock_Round11", new(11.63f, 3.78f, 57.09f), new(0, 0, 0), 0.015f);
            Spawner.Spawn("Rock_Round12", new(9.29f, 5.35f, 55.39f), new(0, 0, 0), 0.015f);
            Spawner.Spawn("Rock_Round12", new(13.6f, 2.85f, 56.86f), new(0, 132, 0), 0.015f);

            Spawner.Spawn(tropics_willows.PGetRandom(), new(13.68f, 3.02f, 57.25f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(11.69f, 3.95f, 56.87f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(13.01f, 5.1f, 55.74f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(10.24f, 5.2f, 56.81f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_willows.PGetRandom(), new(9.23f, 5.63f, 55.43f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

            // Four more vegetation spawns sit between y 4.12 and 5.91. None of SkyJungle's spawns
            // goes into a list.
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(12.71f, 5.04f, 55.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(11.85f, 4.12f, 57.24f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(10.37f, 5.16f, 56.35f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);
            Spawner.Spawn(tropics_vegetation.PGetRandom(), new(9.67f, 5.91f, 55.27f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f);

            // This pass sits in the last Tropics group but acts on the Base spore mushrooms.
            // Object.Destroy waits until the end of the frame, so these components still exist for
            // the rest of this method. The colliders, by contrast, are switched off at once.
            foreach (var shroom in sporeshrooms)
            {
                if (shroom == null) continue;
                Object.Destroy(shroom.GetComponent<TriggerEvent>());
                Object.Destroy(shroom.GetComponent<SpawnGameObject>());
                Object.Destroy(shroom.GetComponent<EventOnItemCollision>());
                // GetComponents looks only at the mushroom's own object, so sphere colliders on
                // its children stay enabled.
                shroom.GetComponents<SphereCollider>().ForEach(sc => sc.enabled = false);
            }

            foreach (var thorn in thorns)
            {
                if (thorn == null) continue;
                // The call includes the thorn itself and skips inactive children. Only the enabled
                // flag changes, and each component stays on its object.
                thorn.GetComponentsInChildren<CollisionModifier>().ForEach(cm => cm.enabled = false);
            }
        }

        #endregion

        #region Roots
        // Roots shares plantholder_TR with Tropics, and both trees are left active.
        gbs["Roots"] = new($"Roots"); gbs["Roots"].transform.parent = plantholder_TR.transform;
        // Base
        gbs["Roots_Base"] = new($"Base"); gbs["Roots_Base"].transform.parent = gbs["Roots"].transform;

        // Rocks
        gbs["Roots_Base_Rocks"] = new($"Rocks"); gbs["Roots_Base_Rocks"].transform.parent = gbs["Roots_Base"].transform;
        // Roots Base follows the Tropics layout of named sub-groups. Three of these five rocks are
        // tilted on every axis, and the other two turn only on y or not at all.
        Spawner.SetParentObject(gbs["Roots_Base_Rocks"]);
        {
            Spawner.Spawn("Rock_Round11", new(13.22f, 0.65f, 55.96f), new(0, 316, 0), 0.05f);
            Spawner.Spawn("Rock_Round11", new(12.16f, 1.94f, 55.01f), new(36, 44, 250), 0.05f);
            Spawner.Spawn("Rock_Round", new(10.5f, 1.09f, 55.16f), new(73, 285, 119), 0.05f);
            Spawner.Spawn("Rock_Lil.001", new(12.99f, 2.87f, 55f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("Rock_Lil.001", new(9.85f, 0.72f, 56.21f), new(36, 324, 22), 0.1f);
        }

        // Shrooms
        gbs["Roots_Base_Shrooms"] = new($"Shrooms"); gbs["Roots_Base_Shrooms"].transform.parent = gbs["Roots_Base"].transform;
        Spawner.SetParentObject(gbs["Roots_Base_Shrooms"]);
        {
            // The two shelf mushrooms are placed unrotated at scale 0.25 and are not collected.
            Spawner.Spawn("ShelfShroomPrePlaced_Mega Variant", new(11.96f, 3.05f, 55.28f), new(0, 0, 0), 0.25f);
            Spawner.Spawn("ShelfShroomPrePlaced_Mega Variant", new(9.64f, 1.96f, 54.8f), new(0, 0, 0), 0.25f);
        }

        // Spores
        gbs["Roots_Base_Spores"] = new($"Spores"); gbs["Roots_Base_Spores"].transform.parent = gbs["Roots_Base"].transform;
        Spawner.SetParentObject(gbs["Roots_Base_Spores"]);
        {
            // This list later also takes the explosive jungle mushrooms from BombBeetle. That is
            // why the pass at the end of Roots removes FireOnTouch along with the spore parts.
            sporeshrooms_Roots = new(5)
            {
                Spawner.Spawn("Forest_SporeFungus", new(13.05f, 1.81f, 56.07f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f),
                Spawner.Spawn("Forest_SporeFungus", new(10.91f, 2.23f, 55.52f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f),
                Spawner.Spawn("Forest_SporeFungus", new(11.1f, 3.37f, 54.93f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f),
                Spawner.Spawn("Forest_SporeFungus", new(13.06f, 3.78f, 55.19f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f),
                Spawner.Spawn("Forest_SporeFungus", new(12.42f, 3.92f, 54.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f),
            };
        }

        // Trees
        gbs["Roots_Base_Trees"] = new($"Trees"); gbs["Roots_Base_Trees"].transform.parent = gbs["Roots_Base"].transform;
        // trunks_Roots starts with these three trunks. Default, CaveMania, DeepWater, BombBeetle,
        // DeepWoods and ClearCut all add to it.
        Spawner.SetParentObject(gbs["Roots_Base_Trees"]);
        {
            trunks_Roots = new(3)
            {
                Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(11.46f, 3.57f, 55.15f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f),
                Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.69f, 3.76f, 55.25f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f),
                Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.98f, 2.29f, 54.87f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f),
            };
        }

        // Vegetation
        gbs["Roots_Base_Vegetation"] = new($"Vegetation"); gbs["Roots_Base_Vegetation"].transform.parent = gbs["Roots_Base"].transform;
        // Each vegetation piece gets a random yaw and a float scale from 0.09 to 0.11, both ends
        // included.
        Spawner.SetParentObject(gbs["Roots_Base_Vegetation"]);
        {
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.42f, 2.31f, 54.76f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.93f, 2.01f, 55.67f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.19f, 2.2f, 55.72f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.73f, 3.64f, 55.05f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.07f, 3.86f, 54.99f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.69f, 3.91f, 54.63f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.33f, 3.82f, 55.03f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.31f, 3.65f, 55.29f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.14f, 3.26f, 54.64f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.09f, 0.11f));

            // The eight Funky Mushroom Spawner objects use fixed tilted rotations and are not
            // collected in any list.
            Spawner.Spawn("Funky Mushroom Spawner", new(12.78f, 2.09f, 55.97f), new(47.73f, 352.14f, 342.35f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(11.72f, 2.59f, 55.54f), new(61.25f, 355.27f, 352.02f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(10.56f, 2.07f, 55.71f), new(51.43f, 356.51f, 352.76f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(10.13f, 2.4f, 55.17f), new(21.47f, 4.15f, 21.66f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(11f, 2.98f, 54.99f), new(4.53f, 4.69f, 91.98f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(11.56f, 3.6f, 54.71f), new(312.54f, 351.11f, 20.05f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(12.69f, 3.98f, 54.93f), new(22.64f, 0.93f, 4.62f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(13.25f, 3.46f, 55.66f), new(49.38f, 357.77f, 355.16f), 0.1f);
        }

        // Mushrooms
        gbs["Roots_Base_Mushrooms"] = new($"Mushrooms"); gbs["Roots_Base_Mushrooms"].transform.parent = gbs["Roots_Base"].transform;
        // mushrooms_Roots starts with these two mushrooms. Default, CaveMania, DeepWater,
        // BombBeetle, DeepWoods and ClearCut all add to it.
        Spawner.SetParentObject(gbs["Roots_Base_Mushrooms"]);
        {
            mushrooms_Roots = new(2)
            {
                Spawner.Spawn(roots_mushrooms.PGetRandom(), new(10.64f, 2.25f, 55.4f), new(0, 0, 0), 0.025f),
                Spawner.Spawn(roots_mushrooms.PGetRandom(), new(11.95f, 3.16f, 55.68f), new(0, 0, 0), 0.025f),
            };
        }

        // Beetles
        gbs["Roots_Base_Beetles"] = new($"Beetles"); gbs["Roots_Base_Beetles"].transform.parent = gbs["Roots_Base"].transform;
        // The two Base beetles open beetles_Roots, which BombBeetle extends to twelve entries when
        // every spawn succeeds.
        Spawner.SetParentObject(gbs["Roots_Base_Beetles"]);
        {
            beetles_Roots = new(2)
            {
                Spawner.Spawn("Beetle", new(10.49f, 2.26f, 55.4f), new(22, 359, 347), 0.1f),
                Spawner.Spawn("Beetle", new(11.89f, 3.1f, 55.45f), new(344, 320, 0), 0.1f),
            };
        }

        // Default
        gbs["Roots_default"] = new($"Default"); gbs["Roots_default"].transform.parent = gbs["Roots"].transform;
        // Unlike the empty Tropics, Alpine and Mesa Default groups, Roots Default is filled with
        // vegetation, mushrooms, trunks and spore fungi.
        Spawner.SetParentObject(gbs["Roots_default"]);
        {
            // Each scale is a float between 0.06 and 0.1.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.12f, 1.59f, 56.87f), new(59.42f, 71.06f, 102.74f), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.04f, 1.8f, 57.02f), new(30.45f, 355.53f, 343.67f), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.73f, 1.67f, 56.55f), new(2.16f, 359.7f, 344.43f), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.92f, 1.65f, 56.36f), new(0.06f, 0.01f, 16.24f), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.18f, 1.45f, 56.87f), new(0, 0, 0), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.93f, 1.68f, 55.99f), new(355.65f, 0.27f, 352.87f), UnityEngine.Random.Range(0.06f, 0.1f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(8.92f, 1.45f, 55.17f), new(0, 0, 0), UnityEngine.Random.Range(0.06f, 0.1f));

            // These four mushrooms use scale 0.01, smaller than the 0.025 of the Base mushrooms.
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(14.07f, 1.65f, 56.55f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.01f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(12.36f, 1.45f, 57.13f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.01f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(10.11f, 2.09f, 55.67f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.01f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(9.2f, 2.1f, 54.89f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.01f));

            // These four trunks use 0.025, a little above the 0.02 of the Base trunks.
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(13.72f, 1.67f, 57f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.6f, 2f, 56.5f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(10.79f, 1.45f, 57.12f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.13f, 1.61f, 55.94f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));

            // Default's spore fungi use scale 0.2, against 0.25 in Base. All four join
            // sporeshrooms_Roots and are stripped after the last Roots group.
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(12.19f, 1.45f, 57.15f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(11.24f, 1.45f, 56.52f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.56f, 1.45f, 56.75f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(14.38f, 1.45f, 57.31f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.2f));
        }

        // Cavemania
        gbs["Roots_cavemania"] = new($"CaveMania"); gbs["Roots_cavemania"].transform.parent = gbs["Roots"].transform;
        // CaveMania mixes uncollected blockers, list entries and seven Forest Cave Safe pieces.
        // Only the Add calls reach the passes at the end of Roots.
        Spawner.SetParentObject(gbs["Roots_cavemania"]);
        {
            #region Forest Blockers 
            // Twelve vegetation pieces use fixed tilted rotations and a fixed scale of 0.09.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.7f, 2.83f, 56f), new(15.47f, 356.69f, 335.95f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.66f, 2.77f, 56.39f), new(335.26f, 347.05f, 54.72f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.76f, 1.96f, 56.5f), new(352.15f, 356.28f, 50.72f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.06f, 1.6f, 57.3f), new(70.18f, 31.55f, 43.82f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.21f, 2f, 55.89f), new(67.18f, 357.62f, 356.42f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.95f, 2.07f, 57.08f), new(33.68f, 4.79f, 15.72f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.76f, 1.51f, 56.8f), new(37.35f, 9.07f, 26.42f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.99f, 2.64f, 55.86f), new(1.37f, 359.89f, 350.66f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.22f, 1.91f, 55.99f), new(18.29f, 4.94f, 29.98f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.89f, 2.99f, 56.63f), new(348.86f, 358.72f, 13.12f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.47f, 3.44f, 55.22f), new(2.12f, 0.59f, 31.29f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.8f, 3.41f, 56.12f), new(1.23f, 0.32f, 29.13f), 0.09f);
            // Eight more Funky Mushroom Spawner objects follow, with fixed rotations and scale
            // 0.1. None of them is collected.
            Spawner.Spawn("Funky Mushroom Spawner", new(14.03f, 1.66f, 56.85f), new(357.67f, 359.91f, 4.48f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(12.4f, 2.52f, 57.12f), new(42.45f, 65.4f, 117.65f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(10.59f, 2.65f, 57.04f), new(47.55f, 330.19f, 297.73f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(10.52f, 1.61f, 57.13f), new(20.29f, 355.28f, 334.08f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(9.3f, 1.74f, 56.28f), new(47.79f, 259.42f, 220.4f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(9.13f, 2.02f, 55.65f), new(327.98f, 345.81f, 46.89f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(9.76f, 2.58f, 55.66f), new(25.95f, 20.51f, 76.27f), 0.1f);
            Spawner.Spawn("Funky Mushroom Spawner", new(12.09f, 3.11f, 56.01f), new(358.27f, 358.9f, 64.92f), 0.1f);
            #endregion

            #region Old Stuff
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(12.69f, 2.77f, 56.92f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(11.67f, 1.74f, 57.23f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(9.07f, 1.97f, 55.72f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(11.21f, 2.82f, 56.02f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));

            // These five trunks join trunks_Roots at scale 0.02, the same as the Base trunks.
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(14f, 1.66f, 56.98f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.43f, 2.73f, 56.37f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(11.45f, 2.57f, 55.93f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.42f, 1.7f, 55.73f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(10.51f, 2.98f, 56.78f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));

            // Eight spore fungi join sporeshrooms_Roots at scale 0.2. The one at y 1.45 is
            // unrotated, and the rest are tilted.
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.85f, 1.66f, 57.16f), new(1.14f, 359.98f, 357.79f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.09f, 2.21f, 56.17f), new(74.21f, 186.87f, 185.2f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(11.87f, 3.11f, 56.28f), new(352.72f, 2.44f, 322.96f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(10.53f, 3.39f, 55.39f), new(35.85f, 11.84f, 35.55f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.79f, 2.34f, 55.79f), new(69.67f, 100.38f, 119.77f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(8.97f, 1.45f, 55.45f), new(0, 0, 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.76f, 1.84f, 56.73f), new(344.38f, 344.73f, 88.71f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(10.91f, 2.67f, 55.91f), new(45.05f, 196.59f, 186.92f), 0.2f));
            #endregion

            // The seven Forest Cave Safe pieces share scale 0.0175 and are not collected.
            Spawner.Spawn("Forest Cave Safe", new(11.03f, 1.45f, 56.13f), new(0, 0, 0), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(11.72f, 1.71f, 55.94f), new(18.82f, 359.3f, 355.76f), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(13.11f, 2.02f, 56.09f), new(9.19f, 357.75f, 332.56f), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(10.87f, 2.23f, 56.12f), new(27.39f, 353.98f, 335.64f), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(10.1f, 1.72f, 55.93f), new(0.02f, 0.03f, 100.59f), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(10.87f, 2.56f, 54.88f), new(22.99f, 13.21f, 59.29f), 0.0175f);
            Spawner.Spawn("Forest Cave Safe", new(12.57f, 2.3f, 56.14f), new(294.42f, 265.24f, 118.68f), 0.0175f);

        }

        // DeepWater
        gbs["Roots_deepwater"] = new($"DeepWater"); gbs["Roots_deepwater"].transform.parent = gbs["Roots"].transform;
        // DeepWater names its trunks directly, Redwood twice and Redwood Massive once, rather than
        // drawing from roots_trees_n_trunks.
        Spawner.SetParentObject(gbs["Roots_deepwater"]);
        {
            trunks_Roots.Add(Spawner.Spawn("Redwood", new(13.67f, 1.68f, 57f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn("Redwood Massive", new(12.23f, 1.83f, 56.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));
            trunks_Roots.Add(Spawner.Spawn("Redwood", new(10.05f, 1.65f, 55.98f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f));

            // Five mushrooms at 0.025, each with a random yaw, join mushrooms_Roots.
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(13.27f, 1.88f, 56.64f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(12.66f, 1.95f, 56.97f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(9.97f, 1.66f, 56.41f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(9.3f, 1.5f, 56.49f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(9.24f, 1.64f, 56.01f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));

            // Seven vegetation pieces at 0.09 with fixed rotations stay out of every list.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(14.11f, 1.65f, 56.48f), new(357.9f, 359.96f, 2.12f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.01f, 1.73f, 57.16f), new(26.27f, 357.46f, 349.14f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.2f, 1.77f, 56.09f), new(358.72f, 359.65f, 30.83f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.36f, 1.51f, 56.23f), new(5.23f, 357.59f, 310.57f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.61f, 1.71f, 56.09f), new(1.22f, 359.97f, 357.54f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9f, 1.6f, 55.7f), new(358.51f, 359.17f, 58.1f), 0.09f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.09f, 1.7f, 56.8f), new(18.93f, 9.14f, 51.21f), 0.09f);
            // Four spore fungi at 0.25 join sporeshrooms_Roots, so the pass after the last Roots
            // group strips them too.
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(12.12f, 1.73f, 56.44f), new(1.42f, 0.34f, 27.14f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.84f, 1.65f, 56.41f), new(356.51f, 0.27f, 351.07f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.56f, 1.58f, 56.51f), new(27.63f, 4.04f, 16.32f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.66f, 1.65f, 55.26f), new(8.27f, 6.03f, 72.14f), 0.25f));
        }

        // Bombbeetle
        gbs["Roots_bombbeetle"] = new($"BombBeetle"); gbs["Roots_bombbeetle"].transform.parent = gbs["Roots"].transform;
        // BombBeetle adds two trunks, twenty-three explosive mushrooms, nine vegetation pieces,
        // ten beetles and three mushrooms.
        Spawner.SetParentObject(gbs["Roots_bombbeetle"]);
        {
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(13.58f, 1.7f, 56.69f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.72f, 1.67f, 56.33f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f));

            // Five of these explosive mushrooms sit unrotated at y 1.4, and the other eighteen
            // carry fixed tilts. All share scale 0.2.
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(14.03f, 1.57f, 56.11f), new(350.31f, 359.37f, 7.44f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(14.01f, 1.62f, 57.05f), new(356.51f, 359.86f, 4.76f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.03f, 1.78f, 56.96f), new(30.45f, 355.53f, 343.67f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.45f, 1.88f, 56.35f), new(344.06f, 357.89f, 15f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.94f, 1.58f, 56.69f), new(28.15f, 9.12f, 35.3f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.5f, 2.39f, 55.62f), new(67.07f, 17.78f, 26.56f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(13.27f, 3.44f, 55.54f), new(44.7f, 353.61f, 344.54f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.71f, 3.9f, 54.86f), new(15.72f, 359.61f, 357.16f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.66f, 3.59f, 55.25f), new(34.01f, 1.46f, 4.79f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(12.3f, 3.17f, 55.68f), new(352.1f, 359.07f, 13.35f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.08f, 2.3f, 54.97f), new(0.35f, 0.11f, 35.14f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.01f, 2.85f, 54.53f), new(4.67f, 2.68f, 59.76f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.43f, 3.58f, 54.91f), new(337.04f, 355.13f, 23.65f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.78f, 2.02f, 54.53f), new(23.74f, 1.86f, 8.86f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.71f, 1.61f, 55.28f), new(8.27f, 6.03f, 72.14f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.35f, 1.61f, 56.07f), new(5.1f, 0.65f, 14.47f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.22f, 1.58f, 56.19f), new(2.84f, 359.58f, 343.08f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.67f, 1.4f, 56.99f), new(0, 0, 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.91f, 1.4f, 57.08f), new(0, 0, 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(11.19f, 1.4f, 56.38f), new(0, 0, 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(10.65f, 1.49f, 55.98f), new(80.94f, 243.42f, 235.59f), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(8.82f, 1.4f, 55.33f), new(0, 0, 0), 0.2f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Jungle_SporeMushroomExplo", new(9.22f, 1.4f, 54.5f), new(0, 0, 0), 0.2f));

            // The nine vegetation spawns use scale 0.1 and are not collected.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.35f, 1.74f, 57.18f), new(10.21f, 0, 0.02f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.7f, 1.95f, 56.94f), new(24.27f, 356.53f, 343.97f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.98f, 1.45f, 56.69f), new(0, 0, 0), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.36f, 1.45f, 57.04f), new(0, 0, 0), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.08f, 1.52f, 56.75f), new(30.51f, 346.93f, 314.45f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.31f, 1.45f, 55.99f), new(0, 0, 0), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.17f, 1.6f, 56.16f), new(11.42f, 1.9f, 18.82f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.53f, 1.69f, 55.99f), new(349.56f, 359.06f, 10.24f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.88f, 1.65f, 56.49f), new(0.33f, 359.98f, 351.48f), 0.1f);

            // The first five beetles stand at ground height, y 1.45, with a random yaw. The next
            // four use fixed rotations, and the last has fixed tilts with a random yaw.
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(12.3f, 1.45f, 57.18f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(11.25f, 1.45f, 56.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(9.45f, 1.45f, 56.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(9.22f, 1.45f, 55.04f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(8.71f, 1.45f, 54.56f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(13.62f, 1.69f, 57.22f), new(3.12f, 359.74f, 350.6f), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(12.7f, 1.98f, 56.55f), new(353.78f, 1.07f, 340.51f), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(13.03f, 3.88f, 54.97f), new(16.73f, 357.85f, 345.45f), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(11.74f, 3.64f, 55.07f), new(351.41f, 0.71f, 350.62f), 0.1f));
            beetles_Roots.Add(Spawner.Spawn("Beetle", new(10.25f, 2.42f, 54.99f), new(359.73f, UnityEngine.Random.Range(0, 359), 2.02f), 0.1f));

            // Three unrotated mushrooms at 0.025 join mushrooms_Roots.
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(11.63f, 1.45f, 56.77f), new(0, 0, 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(10.09f, 1.45f, 56.96f), new(0, 0, 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(14f, 1.64f, 56.5f), new(0, 0, 0), 0.025f));
        }

        // DeepWoods
        gbs["Roots_deepwoods"] = new($"DeepWoods"); gbs["Roots_deepwoods"].transform.parent = gbs["Roots"].transform;
        // DeepWoods adds three mushrooms, twelve trunks with varied scales, four spore fungi and
        // nine vegetation pieces.
        Spawner.SetParentObject(gbs["Roots_deepwoods"]);
        {
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(12.74f, 1.9f, 57.02f), new(0, 0, 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(10.31f, 1.54f, 56.34f), new(0, 0, 0), 0.025f));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms.PGetRandom(), new(8.83f, 1.45f, 55.91f), new(0, 0, 0), 0.025f));

            // The scale lands within 0.005 of 0.025, that is, between 0.020 and 0.030.
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(13.89f, 1.64f, 56.4f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(13.26f, 1.81f, 56.95f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.16f, 1.76f, 56.55f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.66f, 2f, 56.59f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(12.22f, 1.45f, 57.15f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(11.49f, 1.46f, 56.35f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(11.55f, 1.45f, 56.96f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(10.85f, 1.45f, 56.2f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(10.77f, 1.45f, 56.85f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.98f, 1.48f, 56.84f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(9.63f, 1.69f, 56.23f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trees_n_trunks.PGetRandom(), new(8.96f, 1.45f, 55.02f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));

            // Four spore fungi at 0.25 join sporeshrooms_Roots.
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.84f, 1.66f, 57.12f), new(354.59f, 0.2f, 355.8f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(12.44f, 1.91f, 57f), new(50.57f, 8.21f, 17.28f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(11.02f, 1.45f, 56.64f), new(0, 0, 0), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.24f, 1.65f, 55.89f), new(15.87f, 1.57f, 11.2f), 0.25f));

            // Nine vegetation pieces at 0.1 with fixed rotations are not collected.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.84f, 1.65f, 56.8f), new(1.21f, 359.96f, 356.02f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.87f, 1.91f, 56.93f), new(15.99f, 357.81f, 344.49f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.51f, 1.47f, 57.11f), new(49.11f, 50f, 91.17f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.93f, 1.45f, 56.92f), new(0, 0, 0), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.7f, 1.61f, 56.25f), new(357.53f, 359.87f, 6.18f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.41f, 1.45f, 56.96f), new(0, 0, 0), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.67f, 1.57f, 56.58f), new(25.26f, 4.19f, 18.56f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.32f, 1.7f, 55.66f), new(323.42f, 358.79f, 3.66f), 0.1f);
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.24f, 1.45f, 54.56f), new(0, 0, 0), 0.1f);
        }

        // ClearCut
        gbs["Roots_clearcut"] = new($"ClearCut"); gbs["Roots_clearcut"].transform.parent = gbs["Roots"].transform;
        Spawner.SetParentObject(gbs["Roots_clearcut"]);
        {
            // The ClearCut mushrooms come from roots_mushrooms_and_evil rather than
            // roots_mushrooms. Each scale lands between 0.020 and 0.030.
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(13.87f, 1.65f, 56.97f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(13.52f, 1.74f, 56.34f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(13.1f, 1.9f, 56.8f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(12.61f, 1.95f, 56.36f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(12.65f, 1.96f, 56.95f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(12.36f, 1.45f, 57.15f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(11.93f, 1.65f, 56.49f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(11.51f, 1.45f, 57.05f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(11.12f, 1.45f, 56.41f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(10.6f, 1.45f, 56.94f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(10.97f, 1.45f, 57.16f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(10.29f, 1.59f, 56.21f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(9.72f, 1.46f, 56.82f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(9.06f, 1.5f, 56.18f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(9.62f, 1.71f, 56.05f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(8.91f, 1.45f, 55.4f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));
            mushrooms_Roots.Add(Spawner.Spawn(roots_mushrooms_and_evil.PGetRandom(), new(9f, 1.45f, 54.61f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.025f + UnityEngine.Random.Range(0.005f, -0.005f)));

            // Six spore fungi at 0.25 join sporeshrooms_Roots.
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.71f, 1.67f, 56.34f), new(358.94f, 0.13f, 345.8f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(13.15f, 1.71f, 57.2f), new(19.56f, 0.63f, 3.67f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(12.15f, 1.72f, 56.86f), new(23.36f, 10.71f, 48.78f), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(10.74f, 1.45f, 56.37f), new(0, 0, 0), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(8.88f, 1.45f, 54.94f), new(0, 0, 0), 0.25f));
            sporeshrooms_Roots.Add(Spawner.Spawn("Forest_SporeFungus", new(9.38f, 1.49f, 56.56f), new(27.72f, 3.92f, 15.8f), 0.25f));

            // These trunk scales land between 0.015 and 0.025.
            trunks_Roots.Add(Spawner.Spawn(roots_trunks.PGetRandom(), new(11.84f, 1.55f, 56.96f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trunks.PGetRandom(), new(13.88f, 1.75f, 56.6f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trunks.PGetRandom(), new(12.28f, 1.93f, 56.3f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trunks.PGetRandom(), new(10.89f, 1.55f, 56.81f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f + UnityEngine.Random.Range(0.005f, -0.005f)));
            trunks_Roots.Add(Spawner.Spawn(roots_trunks.PGetRandom(), new(9.76f, 1.77f, 56.33f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.02f + UnityEngine.Random.Range(0.005f, -0.005f)));

            // These vegetation scales land between 0.085 and 0.095.
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(14.01f, 1.63f, 56.26f), new(356.34f, 359.82f, 5.69f), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(13.43f, 1.74f, 57.1f), new(11.22f, 358.98f, 349.66f), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.38f, 1.97f, 56.68f), new(352.85f, 357.22f, 42.48f), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(12.58f, 1.45f, 57.24f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(11.42f, 1.45f, 56.63f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.51f, 1.45f, 56.28f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(10.59f, 1.45f, 57.21f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.96f, 1.69f, 56.16f), new(355.65f, 0.27f, 352.87f), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.32f, 1.67f, 55.63f), new(323.42f, 358.79f, 3.66f), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(8.9f, 1.45f, 55.77f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
            Spawner.Spawn(roots_vegetation.PGetRandom(), new(9.23f, 1.45f, 54.99f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.09f + UnityEngine.Random.Range(0.005f, -0.005f));
        }

        // Destroy all physics here as we return to roots
        sporeshrooms_Roots.ForEach(mush =>
        {
            // This runs after all Roots groups, so it reaches the Base spore mushrooms and every
            // one added by the variants. Removal is deferred to the end of the frame, while the
            // colliders are disabled immediately.
            Object.Destroy(mush?.GetComponent<TriggerEvent>());
            // SpawnGameObject and EventOnItemCollision go along with TriggerEvent, the same three
            // the Tropics spore pass removes. FireOnTouch is the only addition here.
            Object.Destroy(mush?.GetComponent<SpawnGameObject>());
            Object.Destroy(mush?.GetComponent<FireOnTouch>());
            Object.Destroy(mush?.GetComponent<EventOnItemCollision>());
            // On a null entry the whole ?. chain stops, so ForEach is never reached. Only sphere
            // colliders on the mushroom's own object are switched off.
            mush?.GetComponents<SphereCollider>().ForEach(sc => sc.enabled  = false);
        });
        // Beetle parts go through DestroyImmediate and are gone before the Alpine region starts.
        // The spore parts above, by contrast, remain until the end of the frame.
        beetles_Roots.ForEach(beet =>
        {
            // Beetles from Base and from BombBeetle lose their physics and item parts here.
            Object.DestroyImmediate(beet?.GetComponent<Rigidbody>());
            Object.DestroyImmediate(beet?.GetComponent<ItemPhysicsSyncer>());
            Object.DestroyImmediate(beet?.GetComponent<Item>());
            Object.DestroyImmediate(beet?.GetComponent<Peak.ItemOptimizer>());
        });
        trunks_Roots.ForEach(trunk =>
        {
        });
        mushrooms_Roots.ForEach(mushroom =>
        {
        });

        #endregion

        #region Alpine

        // Alpine shares plantholder_AM with Mesa. The Alpine Base stays active, while its hazard
        // variants are switched off below.
        gbs["Alpine"] = new($"Alpine"); gbs["Alpine"].transform.parent = plantholder_AM.transform;

        // Base
        gbs["Alpine_Base"] = new($"Base"); gbs["Alpine_Base"].transform.parent = gbs["Alpine"].transform;
        // Alpine Base holds Rocks, Trees and Props sub-groups. The first two are recolored from
        // ProcessedMaterials right after their spawns.
        gbs["Alpine_Base_Rocks"] = new($"Rocks"); gbs["Alpine_Base_Rocks"].transform.parent = gbs["Alpine_Base"].transform;
        Spawner.SetParentObject(gbs["Alpine_Base_Rocks"]);
        {
            // The Alpine rocks use fixed rotations on every axis, except Rock_Round.002 and
            // Rock_Hold2, which turn only on y.
            Spawner.Spawn("Rock_Lil.001", new(-21.2f, 2.82f, 55.16f), new(23f, 91f, 76f), 0.15f);
            Spawner.Spawn("Rock_Lil.001", new(-21.12f, 0.9f, 56.7f), new(294f, 258f, 166f), 0.13f);
            Spawner.Spawn("Rock_Lil.002", new(-21.2f, 1f, 55.42f), new(306f, 330f, 301f), 0.15f);
            Spawner.Spawn("Rock_Round", new(-21.78f, 2.8f, 56.55f), new(33f, 202f, 256f), 0.07f);
            Spawner.Spawn("Rock_Round.010", new(-21.27f, 2.46f, 57.45f), new(334f, 24f, 337f), 0.1f);
            Spawner.Spawn("Rock_Round.002", new(-20f, 0.8f, 53.55f), new(0, 297, 0), 0.04f);
            Spawner.Spawn("Rock_Hold2", new(-21.66f, 4.07f, 56.34f), new(0, 71f, 0), 0.1f);


            // The two RockCold pieces use scale 0.01, far below the 0.04 to 0.15 of the other
            // Alpine rocks.
            Spawner.Spawn("RockCold", new(-20.09f, 2.98f, 56f), new(0, 0, 0), 0.01f);
            Spawner.Spawn("RockCold", new(-20.04f, 1.36f, 56.77f), new(45f, 45f, 45f), 0.01f);

            // The true argument includes inactive renderers, so hidden children are recolored as
            // well.
            Renderer[] renderers = gbs["Alpine_Base_Rocks"].GetComponentsInChildren<Renderer>(true);
            // Reading .material gives the renderer its own instance, named after its source with
            // an (Instance) suffix. That suffix is why the name tests below use Contains.
            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer renderer = renderers[i];
                // Reading renderer.material gives this renderer its own instance of the first
                // slot, and only that first slot is inspected and replaced. Unity's bool
                // conversion treats a missing material as false.
                if (renderer.material)
                {
                    // The order of these checks matters. Every name containing "M_Rock_" also
                    // contains "M_Rock", so testing the shorter string first would send all rocks
                    // to M_Rock_ice and none to M_Rock_ice_Cold.
                    if (renderer.material.name.Contains("M_Rock_"))
                    {
                        // ProcessedMaterials must hold both M_Rock_ice_Cold and M_Rock_ice before
                        // this runs.
                        renderer.material = ProcessedMaterials["M_Rock_ice_Cold"];
                    }
                    else if (renderer.material.name.Contains("M_Rock"))
                    {
                        // A first material whose name contains M_Rock but not M_Rock_ ends up
                        // here. Any other first material is left as it was.
                        renderer.material = ProcessedMaterials["M_Rock_ice"];
                    }
                }
            }
        }

        // Base Trees
        gbs["Alpine_Base_Trees"] = new($"Trees"); gbs["Alpine_Base_Trees"].transform.parent = gbs["Alpine_Base"].transform;
        Spawner.SetParentObject(gbs["Alpine_Base_Trees"]);
        {
            // One tree is drawn from alpine_trees and two shrubs from alpine_shrubs, each call
            // picking on its own.
            Spawner.Spawn(alpine_trees.PGetRandom(), new(-20.07f, 3.7f, 54.87f), new(0f, 0f, 0f), 0.15f);
            Spawner.Spawn(alpine_shrubs.PGetRandom(), new(-19.29f, 1.45f, 52.46f), new(0, 0, 0), 0.3f);
            Spawner.Spawn(alpine_shrubs.PGetRandom(), new(-21.55f, 4.55f, 55.72f), new(0, 45f, 0), 0.3f);
            // Only renderers under the Trees group are gathered, so the rock materials set above
            // are not checked again.
            Renderer[] renderers = gbs["Alpine_Base_Trees"].GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer renderer = renderers[i];
                if (renderer.material)
                {
                    // This works the same way as the rock pass: only the first material slot of
                    // each renderer, including inactive ones, is checked. The two foliage names do
                    // not contain each other, so their order only matters if more names are added.
                    if (renderer.material.name.Contains("M_Foliage_DeadBranch"))
                    {
                        // Both foliage keys must be present in ProcessedMaterials before this pass
                        // runs, just as the rock keys must be.
                        renderer.material = ProcessedMaterials["M_Foliage_DeadBranch"];
                    }
                    else if (renderer.material.name.Contains("M_Foliage Pine"))
                    {
                        renderer.material = ProcessedMaterials["M_Foliage Pine"];
                    }
                }
            }
        }

        // Base Props
        gbs["Alpine_Base_Props"] = new($"Props"); gbs["Alpine_Base_Props"].transform.parent = gbs["Alpine_Base"].transform;
        Spawner.SetParentObject(gbs["Alpine_Base_Props"]);
        {
            // The base geyser is the first entry of the list that GeyserHell extends. The
            // GeyserHell pass therefore strips it too.
            geysers_Alpine = new(1)
            {
                Spawner.Spawn("Geyser", new(-20.96f, 4.07f, 55.92f), new(36f, 0f, 0f), 0.1f)
            };

            // The three horsetails are placed at descending heights, with yaws of 0, 45 and 70
            // degrees.
            horsetails_Alpine = new(3)
            {
                Spawner.Spawn("Ice_Horsetail", new(-21.5f, 4.44f, 55.87f), new(0f, 0f, 0f), 0.1f),
                Spawner.Spawn("Ice_Horsetail", new(-20.73f, 3.95f, 54.98f), new(0f, 45f, 0f), 0.1f),
                Spawner.Spawn("Ice_Horsetail", new(-19.91f, 1.67f, 53.47f), new(0f, 70f, 0f), 0.1f)
            };
            foreach (var horsetail in horsetails_Alpine)
            {
                if (horsetail == null)
                {
                    // A failed horsetail spawn is logged and skipped, and the rest of the patch
                    // continues.
                    Plugin.Log.LogWarning("Airport patcher cannot process the horsetails for the alpine biome.");
                    continue;
                }
                horsetail.GetComponentsInChildren<Renderer>().ForEach(renderer =>
                {
                });
            }

            // The flash plant stays visible. Only its collider and trigger are switched off, and
            // both components must exist on its root.
            FlashPlant = Spawner.Spawn("FlashPlant", new(-20.18f, 2.56f, 57.53f), new(77f, 0f, 325f), 0.75f);
            if (FlashPlant == null)
            {
                Plugin.Log.LogWarning("Airport patcher cannot process the flashplant for the alpine biome.");
            }
            else
            {
                FlashPlant.GetComponent<Collider>().enabled = false;
                FlashPlant.GetComponent<TriggerEvent>().enabled = false;
            }

            NapberryBush = Spawner.Spawn("NapBerrySpawn", new(-20.22f, 1.95f, 55.91f), new(0f, 0f, 340f), 0.35f);
            if (NapberryBush == null)
            {
                Plugin.Log.LogWarning("Airport patcher cannot process the napberry for the alpine biome.");
            }
            else
            {
                // Renderers, mesh colliders, children, animation and the sleep effect are all
                // switched off. The spawned object stays in place but shows nothing.
                NapberryBush.GetComponentsInChildren<Renderer>().ForEach(r => r.enabled = false);
                NapberryBush.GetComponentsInChildren<MeshCollider>().ForEach(r => r.enabled = false);
                // Renderers and colliders are switched off before the children are deactivated.
                // GetComponentsInChildren skips inactive objects by default, so the reverse order
                // would miss the ones on the children.
                NapberryBush.PGetChildGameObjects().ForEach(r => r.SetActive(false));
                // Both GetComponent results are used directly, so the spawned bush must carry an
                // Animator and an OrbThatMakesYouSleepy on its root.
                NapberryBush.GetComponent<Animator>().enabled = false;
                NapberryBush.GetComponent<OrbThatMakesYouSleepy>().enabled = false;
            }
        }

        // Default
        gbs["Alpine_default"] = new($"Default"); gbs["Alpine_default"].transform.parent = gbs["Alpine"].transform;

        // Lava
        gbs["Alpine_lava"] = new($"Lava"); gbs["Alpine_lava"].transform.parent = gbs["Alpine"].transform;
        // This group repeats the Tropics lava steps with different yaws. It is built while still
        // active and is switched off only after both rivers are done.
        Spawner.SetParentObject(gbs["Alpine_lava"]);
        {
            // The rivers start at yaws of 174 and 205 degrees, at the same far spots as the
            // Tropics rivers.
            lavariver_Alpine = new(2) {
            Spawner.Spawn("LavaRiver Variant_NoLight", new(57f, 170f, 105f), new(0, 174, 0), 1f),
            Spawner.Spawn("LavaRiver Variant_NoLight", new(105f, 170f, 105f), new(0, 205f, 0), 1f)
            };

            // A river that failed to spawn is left out of building and stays null in the list,
            // where the ?. below passes over it.
            foreach (var lavariver in lavariver_Alpine)
            {
                if (lavariver == null) continue;

                LavaRiver component = lavariver.GetComponent<LavaRiver>();
                // A maxLength of 50 and a scale of 0.05 give the same length of 2.5 traced for the
                // Tropics rivers.
                component.maxLength = 50f;
                component.Spawn();
                lavariver.transform.localScale = new(0.05f, 0.05f, 0.05f);

                lavariver.GetComponentsInChildren<CollisionModifier>().ForEach(cm => cm.enabled = false);
                lavariver.GetComponentsInChildren<LODGroup>().ForEach(lod => lod.enabled = false);
            }
            lavariver_Alpine[0]?.transform.position = new Vector3(-21.4f, 3f, 58.52f);
            // This overrides the 174° yaw passed at spawn. The second river keeps its 205°.
            lavariver_Alpine[0]?.transform.eulerAngles = new Vector3(0, 0, 0);

            // The second river keeps its spawn yaw of 205 and ends 3.97 from the first along z, at
            // 54.55 against 58.52.
            lavariver_Alpine[1]?.transform.position = new Vector3(-20.16f, 3.15f, 54.55f);
        }

        // The Alpine lava, spiky and geyser groups start inactive. The Shore, Tropics, Roots and
        // Mesa variant groups are all left active by this method.
        gbs["Alpine_lava"].SetActive(false);

        // Spiky
        gbs["Alpine_spiky"] = new($"Spiky"); gbs["Alpine_spiky"].transform.parent = gbs["Alpine"].transform;
        Spawner.SetParentObject(gbs["Alpine_spiky"]);
        {
            // Upright spikes tilt 0 to 15° with a scale of 0.010 ± 0.002, i.e. 0.008 to 0.012. The
            // leaning spikes use fixed yaw and roll and scales of 0.007 to 0.009.
            spikes_Alpine = new(10)
            {
                Spawner.Spawn("Spike", new(-20.18f, 1.45f, 52.53f), new(UnityEngine.Random.Range(0f, 15f), UnityEngine.Random.Range(0, 359), 0), 0.010f + UnityEngine.Random.Range(-0.002f, 0.002f)),
                Spawner.Spawn("Spike", new(-20.27f, 1.77f, 54.67f), new(UnityEngine.Random.Range(0f, 15f), UnityEngine.Random.Range(0, 359), 0), 0.010f + UnityEngine.Random.Range(-0.002f, 0.002f)),
                Spawner.Spawn("Spike", new(-19.36f, 1.45f, 55.48f), new(UnityEngine.Random.Range(0f, 15f), UnityEngine.Random.Range(0, 359), 0), 0.010f + UnityEngine.Random.Range(-0.002f, 0.002f)),
                Spawner.Spawn("Spike", new(-19.93f, 2.01f, 56.48f), new(UnityEngine.Random.Range(305f, 315f), 0, 330), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-20.16f, 2.31f, 56.32f), new(UnityEngine.Random.Range(305f, 315f), 0, 330), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-19.77f, 2.73f, 56.38f), new(UnityEngine.Random.Range(305f, 315f), 0, 330), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-19.66f, 1.45f, 56.52f), new(UnityEngine.Random.Range(305f, 315f), 0, 330), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-20.04f, 2.82f, 55.69f), new(UnityEngine.Random.Range(45f, 55f), 0, 340f), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-20.26f, 2.35f, 55.4f), new(UnityEngine.Random.Range(45f, 55f), 0, 340f), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f)),
                Spawner.Spawn("Spike", new(-19.99f, 1.81f, 55.56f), new(UnityEngine.Random.Range(45f, 55f), 0, 340f), 0.008f + UnityEngine.Random.Range(-0.001f, 0.001f))
            };

            // Every spike that spawned gets its materials replaced, whichever lean pattern it
            // uses.
            foreach (var spike in spikes_Alpine)
            {
                if (spike == null) continue;
                // Every renderer, inactive ones included, gets a one-slot list holding M_Rock_ice.
                foreach (Renderer renderer in spike.GetComponentsInChildren<Renderer>(true))
                {
                    // SetMaterials with a one-entry list replaces the whole material array, so a
                    // renderer that had several slots is left with just this one.
                    renderer.SetMaterials(new List<Material>(1) { ProcessedMaterials["M_Rock_ice"] });
                }
            }
        }

        // Like Alpine_lava, this variant starts hidden.
        gbs["Alpine_spiky"].SetActive(false);

        // Geyserhell
        gbs["Alpine_geyserhell"] = new($"GeyserHell"); gbs["Alpine_geyserhell"].transform.parent = gbs["Alpine"].transform;
        // GeyserHell adds eight geysers at scale 0.1. Four of them are tilted and four stand
        // upright.
        Spawner.SetParentObject(gbs["Alpine_geyserhell"]);
        {
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-20.0f, 1.6f, 52.86f), new(350, 336, 38), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-19.48f, 1.68f, 53.65f), new(0, 0, 335), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-20.29f, 1.72f, 54.6f), new(306, 310, 0), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-19.36f, 1.45f, 55.06f), new(0, 0, 0), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-19.43f, 1.45f, 56.5f), new(0, 0, 0), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-19.66f, 1.45f, 55.7f), new(0, 0, 0), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-20.49f, 3.93f, 55.00f), new(0, 0, 0), 0.1f));
            geysers_Alpine.Add(Spawner.Spawn("Geyser", new(-21.35f, 4.28f, 57.31f), new(342, 0, 0), 0.1f));

            // This loop also reaches the base geyser, because it was the list's first entry.
            foreach (var geyser in geysers_Alpine)
            {
                if (geyser == null) continue;

                // Every child of each geyser is deactivated, while the geyser root itself stays
                // active along with its own renderers.
                foreach (GameObject child in geyser.PGetChildGameObjects())
                {
                    child.SetActive(false);
                }

                // The GetComponent results are used directly, so each geyser must carry a
                // TriggerEvent and a SphereCollider on its root.
                geyser.GetComponent<TriggerEvent>().enabled = false;
                geyser.GetComponent<SphereCollider>().enabled = false;

                geyser.GetComponentsInChildren<Renderer>().ForEach(r =>
                {
                });
            }
        }

        // GeyserHell starts hidden as well.
        gbs["Alpine_geyserhell"].SetActive(false);

        #endregion

        #region Mesa

        // Mesa shares plantholder_AM with Alpine, and all of its variant groups are left active.
        gbs["Mesa"] = new($"Mesa"); gbs["Mesa"].transform.parent = plantholder_AM.transform;

        // Base
        gbs["Mesa_Base"] = new($"Base"); gbs["Mesa_Base"].transform.parent = gbs["Mesa"].transform;

        // Rocks
        gbs["Mesa_Base_Rocks"] = new($"Rocks"); gbs["Mesa_Base_Rocks"].transform.parent = gbs["Mesa_Base"].transform;
        // The Mesa rocks are unrotated, except one Desert_Rock 1 turned 25 degrees. The two
        // Desert_Rock 5 copies at 0.02 are a tenth the size of the first one.
        Spawner.SetParentObject(gbs["Mesa_Base_Rocks"]);
        {
            Spawner.Spawn("Desert_Rock 2", new(-20.83f, 1.45f, 56.78f), new(0, 0, 0), 0.2f);
            Spawner.Spawn("Desert_Rock 3", new(-21.45f, 1.8f, 55.22f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("Desert_Rock 4", new(-21.93f, 2.51f, 55.82f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("Desert_Rock 5", new(-22.16f, 4.21f, 55.42f), new(0, 0, 0), 0.2f);
            Spawner.Spawn("Desert_Rock 6", new(-21.65f, 2.88f, 54.42f), new(0, 0, 0), 0.2f);
            Spawner.Spawn("Desert_Rock 1", new(-21.77f, 3.19f, 56.3f), new(0, 25, 0), 0.1f);
            Spawner.Spawn("Desert_Rock 1", new(-21.91f, 1.45f, 56.67f), new(0, 0, 0), 0.1f);
            Spawner.Spawn("Desert_Rock 5", new(-21.88f, 3.14f, 55.66f), new(0, 0, 0), 0.02f);
            Spawner.Spawn("Desert_Rock 5", new(-21.29f, 3.56f, 56.25f), new(0, 0f, 0f), 0.02f);
        }

        // Props
        gbs["Mesa_Base_Props"] = new($"Props"); gbs["Mesa_Base_Props"].transform.parent = gbs["Mesa_Base"].transform;
        Spawner.SetParentObject(gbs["Mesa_Base_Props"]);
        {
            // The base hazards seed lists that the variant groups extend. The passes after the
            // last Mesa group strip all of them.
            dynamites_Mesa = new(3)
            {
                Spawner.Spawn("Dynamite", new(-21.47f, 1.49f, 57.75f), new(0, 0, 0), 0.25f),
                Spawner.Spawn("Dynamite", new(-19.36f, 1.49f, 54.85f), new(0, 45f, 0), 0.25f),
                Spawner.Spawn("Dynamite", new(-21.08f, 3.12f, 55.29f), new(0, 90f, 0), 0.25f)
            };
            // The single base tornado uses scale 0.007, and TornadoHell later adds three more with
            // random scales.
            tornadoes_Mesa = new(1)
            {
                Spawner.Spawn("Tornado", new(-19.75f, 1.42f, 56.22f), new(0, 0, 0), 0.007f)
            };
            // Two scorpions open scorpions_Mesa, and ScorpionsHell later adds nine.
            scorpions_Mesa = new(2)
            {
                Spawner.Spawn("Scorpion", new(-20.55f, 4.58f, 55.41f), new(0, 50f, 0), 0.25f),
                Spawner.Spawn("Scorpion", new(-20.5f, 2.02f, 55.3f), new(0, 90f, 0), 0.25f)
            };
            // One tumbleweed is three times the size of the other, 0.75 against 0.25.
            tumblers_Mesa = new(2)
            {
                Spawner.Spawn("tumbleweed", new(-19.69f, 1.55f, 52.78f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.75f),
                Spawner.Spawn("tumbleweed", new(-20.92f, 1.55f, 57.86f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f)
            };
            // Each cactus is drawn separately from mesa_cacti.
            cacti_Mesa = new(3)
            {
                Spawner.Spawn(mesa_cacti.PGetRandom(), new(-21.41f, 5.39f, 55.68f), new(0, 0, 0), 0.10f),
                Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.75f, 2.15f, 54.7f), new(0, 0, 330), 0.10f),
                Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.94f, 1.53f, 57.38f), new(15, 43, 0), 0.10f),
            };
        }

        // Base
        gbs["Mesa_Base_Enterence"] = new($"Tomb Enterences"); gbs["Mesa_Base_Enterence"].transform.parent = gbs["Mesa_Base"].transform;
        // The entrance group holds the open rock, with the idol under it, and the closed rock that
        // stands in its place.
        Spawner.SetParentObject(gbs["Mesa_Base_Enterence"]);
        {
            // The open entrance must be spawned first, because the idol's Spawn call passes its
            // transform as an explicit parent.
            Mesa_Base_Enterence_Open = Spawner.Spawn("Desert_Rock 3_E", new(-19.79f, 1.87f, 53.88f), new(0, 0, 0), 0.07f);
            // The idol is parented to the open entrance rather than to the group, so hiding that
            // entrance also hides the idol.
            Mesa_Idol = Spawner.Spawn("Idol", new(-19.46f, 2.46f, 53.74f), new(0, 200, 0), 0.4f, Mesa_Base_Enterence_Open?.transform);
            // BingBongShieldWhileHolding is removed before DestroySeveralComponents runs on the
            // idol. The other hazards follow the same order, with their own component removed
            // first.
            Object.DestroyImmediate(Mesa_Idol?.GetComponent<BingBongShieldWhileHolding>());
            DestroySeveralComponents(Mesa_Idol);
            // The open entrance starts hidden. The closed rock spawned next, at almost the same
            // spot, stays visible. Both are stored in gbs under their own keys, so they can be
            // found by key rather than by name.
            if (Mesa_Base_Enterence_Open != null)
            {
                gbs["Mesa_Base_Enterence_Open"] = Mesa_Base_Enterence_Open;
                Mesa_Base_Enterence_Open.SetActive(false);
                // The prefix marks the state in the hierarchy: a spawned object named X becomes
                // [OPEN] X.
                Mesa_Base_Enterence_Open.name = $"[OPEN] {Mesa_Base_Enterence_Open.name}";
            }
            // This rock stands at almost the same spot as the open entrance, which is hidden at
            // the start.
            Mesa_Base_Enterence_Closed = Spawner.Spawn("Desert_Rock 1", new(-19.77f, 1.55f, 53.88f), new(0, 0, 0), 0.1f);
            if (Mesa_Base_Enterence_Closed != null)
            {
                gbs["Mesa_Base_Enterence_Closed"] = Mesa_Base_Enterence_Closed;
                // The closed rock gets the matching [CLOSED] prefix and, unlike the open one, is
                // left active.
                Mesa_Base_Enterence_Closed.name = $"[CLOSED] {Mesa_Base_Enterence_Closed.name}";
            }
        }

        // Default
        gbs["Mesa_novariant"] = new($"Default"); gbs["Mesa_novariant"].transform.parent = gbs["Mesa"].transform;

        // Tornadohell
        gbs["Mesa_tornadohell"] = new($"TornadoHell"); gbs["Mesa_tornadohell"].transform.parent = gbs["Mesa"].transform;
        // TornadoHell adds three tornadoes at ground height, y 1.45, each with a random yaw.
        Spawner.SetParentObject(gbs["Mesa_tornadohell"]);
        {
            // Scales range from 0.005 to 0.009, around the 0.007 of the base tornado.
            tornadoes_Mesa.Add(Spawner.Spawn("Tornado", new(-19.92f, 1.45f, 54.95f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.005f, 0.009f)));
            tornadoes_Mesa.Add(Spawner.Spawn("Tornado", new(-19.19f, 1.45f, 53.38f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.005f, 0.009f)));
            tornadoes_Mesa.Add(Spawner.Spawn("Tornado", new(-21.41f, 1.45f, 57.94f), new(0, UnityEngine.Random.Range(0, 359), 0), UnityEngine.Random.Range(0.005f, 0.009f)));
        }

        // Dynamitehell
        gbs["Mesa_dynamitehell"] = new($"DynamiteHell"); gbs["Mesa_dynamitehell"].transform.parent = gbs["Mesa"].transform;
        Spawner.SetParentObject(gbs["Mesa_dynamitehell"]);
        {
            // These integer ranges give 0 to 4° of tilt on x and z, and a yaw of 0 to 358.
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-19.89f, 1.48f, 54.56f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.07f, 1.48f, 55.34f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-19.33f, 1.48f, 56.54f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-19.98f, 1.57f, 57.46f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-19.9f, 2.32f, 56.83f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.35f, 2.53f, 56.25f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.96f, 2.28f, 55.06f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.9f, 3.3f, 54.63f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.3f, 3.06f, 55.65f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.23f, 3.26f, 56.46f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.57f, 3.02f, 57.55f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.52f, 4.13f, 55.82f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.05f, 5.15f, 55.25f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.39f, 5.41f, 54.79f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.55f, 5.08f, 56.36f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-20.81f, 4.6f, 57.06f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.71f, 3.17f, 56.97f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
            dynamites_Mesa.Add(Spawner.Spawn("Dynamite", new(-21.82f, 1.93f, 57.07f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.25f));
        }

        // Cactushell
        gbs["Mesa_cactushell"] = new($"CactusHell"); gbs["Mesa_cactushell"].transform.parent = gbs["Mesa"].transform;
        Spawner.SetParentObject(gbs["Mesa_cactushell"]);
        {
            // Rotations here are fixed; only the cactus model is random.
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.01f, 1.45f, 54.79f), new(0f, 0f, 350f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.28f, 2.23f, 56.05f), new(350f, 0f, 350f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.79f, 3.24f, 54.69f), new(15, 0f, 340f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-21.17f, 2.94f, 57.56f), new(15, 15f, 0f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.99f, 5.1f, 55.24f), new(5, 15f, 0f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-21.65f, 5.01f, 56.31f), new(0f, 270f, 5f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.36f, 4.7f, 56.5f), new(0, 90f, 0f), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.27f, 3.03f, 57.37f), new(350f, 180f, 5f), 0.10f));
        };

        // Cactusforest
        gbs["Mesa_cactusforest"] = new($"CactusForest"); gbs["Mesa_cactusforest"].transform.parent = gbs["Mesa"].transform;
        Spawner.SetParentObject(gbs["Mesa_cactusforest"]);
        {
            // This uses the same integer ranges as DynamiteHell: 0 to 4° of tilt and a yaw of 0 to
            // 358.
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-20.01f, 1.45f, 55.76f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.31f, 1.45f, 55.73f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.38f, 1.45f, 55.02f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.91f, 1.45f, 54.58f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.16f, 1.45f, 52.44f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.66f, 1.45f, 56.67f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
            cacti_Mesa.Add(Spawner.Spawn(mesa_cacti.PGetRandom(), new(-19.13f, 1.45f, 53.67f), new(UnityEngine.Random.Range(0, 5), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 5)), 0.10f));
        }

        // Tumblerhell
        gbs["Mesa_tumblerhell"] = new($"TumblerHell"); gbs["Mesa_tumblerhell"].transform.parent = gbs["Mesa"].transform;
        // TumblerHell adds four tumbleweeds with fixed scales from 0.2 to 0.5 and a random yaw.
        Spawner.SetParentObject(gbs["Mesa_tumblerhell"]);
        {
            tumblers_Mesa.Add(Spawner.Spawn("tumbleweed", new(-20.01f, 1.55f, 54.95f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            tumblers_Mesa.Add(Spawner.Spawn("tumbleweed", new(-19.47f, 1.55f, 55.08f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.20f));
            tumblers_Mesa.Add(Spawner.Spawn("tumbleweed", new(-19.47f, 1.65f, 55.88f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.5f));
            tumblers_Mesa.Add(Spawner.Spawn("tumbleweed", new(-20.88f, 2.35f, 55.06f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
        }

        // Scorpionshell
        gbs["Mesa_scorpionshell"] = new($"ScorpionsHell"); gbs["Mesa_scorpionshell"].transform.parent = gbs["Mesa"].transform;
        // ScorpionsHell adds nine scorpions at 0.25, each with a random yaw.
        Spawner.SetParentObject(gbs["Mesa_scorpionshell"]);
        {
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-20.52f, 4.66f, 56.72f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-21.7f, 1.45f, 57.68f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-20.55f, 2.27f, 55.94f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-20.97f, 3.3f, 54.69f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-21.58f, 5.38f, 54.93f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-20.17f, 1.45f, 55.65f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-19.81f, 1.45f, 54.76f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-21.18f, 2.88f, 57.55f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
            scorpions_Mesa.Add(Spawner.Spawn("Scorpion", new(-20.2f, 3.03f, 57.29f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.25f));
        }

        // This runs after every Mesa group, so base and variant dynamite are handled alike. Only
        // the child named Dynamite stays active. The Dynamite component is removed before
        // DestroySeveralComponents runs.
        foreach (var dynamite in dynamites_Mesa)
        {
            if (dynamite == null) continue;
            foreach (var child in dynamite.PGetChildGameObjects())
            {
                if (child.name != "Dynamite") child.SetActive(false);
            }
            Object.DestroyImmediate(dynamite.GetComponent<Dynamite>());
            // Mesh colliders are switched off on the dynamite and its active children.
            // GetComponentsInChildren skips the children hidden just above, so their colliders
            // keep their state on inactive objects.
            dynamite.GetComponentsInChildren<MeshCollider>().ForEach(mc => mc.enabled = false);
            DestroySeveralComponents(dynamite);
        }
        foreach (var tornado in tornadoes_Mesa)
        {
            if (tornado == null) continue;
            foreach (var child in tornado.PGetChildGameObjects())
            {
                // Only the TornadoBottom and TornadoMain_1 children stay active.
                if (child.name != "TornadoBottom" && child.name != "TornadoMain_1") child.SetActive(false);
            }

            // The Tornado component is removed at once. TombCheck components are only disabled,
            // and those on children hidden just above are skipped by the default
            // GetComponentsInChildren.
            Object.DestroyImmediate(tornado.GetComponent<Tornado>());
            tornado.GetComponentsInChildren<TombCheck>().ForEach(tc => tc.enabled = false);
            DestroySeveralComponents(tornado);
        }
        foreach (var scorpion in scorpions_Mesa)
        {
            if (scorpion == null) continue;
            foreach (var child in scorpion.PGetChildGameObjects())
            {
                // Only the VisualParent child stays active.
                if (child.name != "VisualParent") child.SetActive(false);
                else
                {
                    child.PGetChildGameObjects().ForEach(go =>
                    {
                    });
                }
            }

            // The Scorpion component is removed before the shared helper runs, matching the order
            // used for dynamite and tornadoes.
            Object.DestroyImmediate(scorpion?.GetComponent<Scorpion>());
            DestroySeveralComponents(scorpion);
        }
        foreach (var tumbler in tumblers_Mesa)
        {
            if (tumbler == null) continue;
            // ScaleIn, TumbleWeed and RemoveAfterSeconds are removed before the shared helper
            // runs.
            Object.DestroyImmediate(tumbler?.GetComponent<ScaleIn>());
            Object.DestroyImmediate(tumbler?.GetComponent<TumbleWeed>());
            Object.DestroyImmediate(tumbler?.GetComponent<RemoveAfterSeconds>());
            DestroySeveralComponents(tumbler);
        }

        // Cactus collision and sticking are only disabled; the components stay on the object.
        foreach (var cactus in cacti_Mesa)
        {
            if (cactus == null) continue;
            // Both calls include the cactus itself and its active children.
            cactus.GetComponentsInChildren<CollisionModifier>().ForEach(cm => cm.enabled = false);
            cactus.GetComponentsInChildren<StickyCactus>().ForEach(sc => sc.enabled = false);
        }

        #endregion

        #region Volcano

        // The Volcano root and the Citadel root both hang directly under plantholder_VC. Neither
        // one gets variant groups, only a Base.
        gbs["Volcano"] = new($"Volcano"); gbs["Volcano"].transform.parent = plantholder_VC.transform;

        // Base
        gbs["Volcano_Base"] = new($"Base"); gbs["Volcano_Base"].transform.parent = gbs["Volcano"].transform;
        Spawner.SetParentObject(gbs["Volcano_Base"]);
        {
            // This uses the per-axis scale overload: z gets 0.09 against 0.04 on x and y.
            Spawner.Spawn("Volcano", new(-19.3f, 1f, 72.29f), new(270, 270, 0), new(0.04f, 0.04f, 0.09f))?.SetActive(true);

            // These small rocks get a random whole-degree angle on every axis.
            Spawner.Spawn("Rock_Lil.002", new(-18.44f, 1f, 72.1f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.015f);
            Spawner.Spawn("Rock_Lil.002", new(-16.65f, 1f, 72.21f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.015f);
            Spawner.Spawn("Rock_Round.010", new(-17.25f, 1f, 72.25f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.015f);

            // The pillar is kept in a local because its EggNest and Condor children are adjusted
            // after the recolor pass.
            LavaPillar = Spawner.Spawn("LavaPillar_ExtraTall", new(-17.16f, 0.69f, 72.04f), new(0, 90, 0), 0.01f);
            // The platform and the LavaPillar_Tall below use scale 0.005, half the 0.01 of the
            // extra-tall pillar.
            Spawner.Spawn("LavaPillar_Plartform", new(-17.86f, 1.11f, 72.38f), new(0, 0, 0), 0.005f);
            // This is also a per-axis scale, flattening the rock to 0.02 on y.
            Spawner.Spawn("Rock_Round.010", new(-17.6f, 0.86f, 72.51f), new(20f, 0f, 0f), new(0.05f, 0.02f, 0.04f));
            // This rock is turned 90 degrees on x and y, with a uniform scale of 0.03.
            Spawner.Spawn("Rock_Round.010", new(-16.58f, 0.8f, 72.25f), new(90f, 90f, 0f), 0.03f);
            Spawner.Spawn("rock_Ring", new(-18.56f, 1.11f, 72.38f), new(0, 0, 0), 0.005f);
            Spawner.Spawn("LavaPillar_Tall", new(-18.71f, 1.01f, 72.02f), new(0, 0, 0), 0.005f);
            // Eight small rocks at 0.01 are scattered around the volcano base with random
            // rotations.
            Spawner.Spawn("Rock_Lil.001", new(-18.64f, 1.1f, 72.49f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-17.29f, 1.1f, 71.95f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-16.33f, 1.1f, 71.95f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-16.83f, 1.1f, 72.62f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-18.14f, 1.1f, 71.93f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-19.56f, 1.1f, 71.87f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-19.69f, 1.1f, 72.03f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);
            Spawner.Spawn("Rock_Lil.001", new(-19.56f, 1.1f, 72.66f), new(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)), 0.01f);

            // The nest egg's mesh colliders are disabled only when the spawn succeeded.
            NestEgg = Spawner.Spawn("NestEgg", new(-17.19f, 2.62f, 72.04f), new(351.75f, 0.59f, 351.88f), 0.2f);
            // is not null checks the plain reference rather than Unity's overloaded ==, so the
            // collider step is skipped only when Spawn returned no object.
            if (NestEgg is not null) NestEgg.GetComponentsInChildren<MeshCollider>().ForEach(mc => mc.enabled = false);
            DestroySeveralComponents(NestEgg);

            // The whole egg skips the collider step that the nest egg gets and only goes through
            // DestroySeveralComponents.
            Egg = Spawner.Spawn("Egg", new(-17.36f, 1.18f, 72.44f), new(355f, 358f, 357f), 0.15f);
            DestroySeveralComponents(Egg);
            // The two egg halves are collected so that the SFX children can be removed from both
            // of them.
            eggs_Volcano = new(2)
            {
                Spawner.Spawn("EggHalf1", new(-16.83f, 1.17f, 72.56f), new(330f, 245f, 0f), 0.05f),
                Spawner.Spawn("EggHalf2", new(-17.46f, 1.04f, 72.17f), new(285f, 172f, 164f), 0.05f)
            };
            // Only children whose name contains SFX are destroyed, and they are destroyed at once.
            // There is no null check, so both halves must have spawned.
            eggs_Volcano.ForEach(egg => egg.PGetChildGameObjects().ForEach(go =>
            {
                if (go.name.Contains("SFX")) Object.DestroyImmediate(go);
            }));

            // Plugin.Materials must already hold both keys when this runs. Everything above has
            // been built by the time this lookup happens.
            mat_rock = Plugin.Materials["M_Rock_Volcano"];
            mat_rock_hot = Plugin.Materials["M_Rock_Volcano_Hot"];
            // The renderer list is taken at this point, so it only covers what exists under
            // plantholder_VC now: the Volcano base group and any renderers on the planter itself.
            // The Citadel group is spawned afterwards and keeps its own materials. Moving this
            // block below the Citadel spawns would recolor the Citadel rocks too. Inactive objects
            // are skipped because no includeInactive argument is passed.
            Volcano_renderers = plantholder_VC.GetComponentsInChildren<Renderer>();
            foreach (var renderer in Volcano_renderers)
            {
                // Renderer.materials returns per-renderer material instances. Changing their
                // shader and properties here leaves the shared assets alone, and the array is
                // written back once the loop over it is done.
                var r_mats = renderer.materials;
                // Every material slot of each renderer is tested here, not just the first one as
                // in the Alpine passes.
                r_mats.ForEach((mat, index) =>
                {
                    // Only dead-branch foliage and materials whose name starts with M_Rock become
                    // volcano rock. StartsWith still matches an instance name that has a suffix
                    // after the asset name.
                    if (!(mat.name.Contains("M_Foliage_DeadBranch") || mat.name.StartsWith("M_Rock"))) return;

                    // Both the shader and every property value come from mat_rock, so the result
                    // matches it in everything but its name.
                    mat.shader = mat_rock.shader;
                    mat.CopyPropertiesFromMaterial(mat_rock);
                    // This only hides the altered material from the Inspector; rendering is
                    // unaffected.
                    mat.hideFlags = HideFlags.HideInInspector;
                });
                renderer.SetMaterials(r_mats.ToList());
            }

            // Unity's bool check is false when the pillar failed to spawn.
            if (LavaPillar)
            {
                // Only the EggNest and Condor children are changed. Any other child of the pillar
                // is left alone.
                foreach (var child in LavaPillar.PGetChildGameObjects())
                {
                    if (child.name == "EggNest")
                    {
                        // This is a local scale of 5 on a child of a pillar spawned at 0.01.
                        child.transform.localScale = new(5, 5, 5);
                    }
                    else if (child.name == "Condor")
                    {
                        // The world position set next overrides this local reset, so the condor
                        // ends at (-18.43, 2.51, 72.04) however the pillar is placed.
                        child.transform.localPosition = new(0f, 0f, 0f);
                        child.transform.position = new(-18.43f, 2.51f, 72.04f);
                        // The condor is doubled in local scale after the move. Its Condor
                        // component is then removed before the shared helper runs, as with the
                        // other creatures.
                        child.transform.localScale = new(2f, 2f, 2f);
                        Object.DestroyImmediate(child.GetComponent<Condor>());
                        DestroySeveralComponents(child);
                        // Among the condor's children only Condor1 is kept. Every other child is
                        // queued for destruction with the deferred Object.Destroy.
                        foreach (var child2 in child.PGetChildGameObjects())
                        {
                            if (child2.name == "Condor1")
                            {
                                // Condor1 is reset to its parent's origin at unit scale, so it
                                // takes on the condor's world position and doubled size.
                                child2.transform.localPosition = new(0f, 0f, 0f);
                                child2.transform.localScale = new(1f, 1f, 1f);
                                // An animator speed of 0 freezes the animation on its current
                                // pose.
                                child2.GetComponent<Animator>().speed = 0f;
                                foreach (var child3 in child2.PGetChildGameObjects())
                                {
                                    if (child3.name.Contains("SFX"))
                                    {
                                        // Object.Destroy is deferred, so the child is still in
                                        // place for the rest of this loop.
                                        Object.Destroy(child3);
                                    }
                                }
                            }
                            else
                                Object.Destroy(child2);
                        }
                    }
                }
            }
        }

        // The Citadel sits under the same planter as the Volcano. It is spawned after the recolor
        // pass, so its rocks keep their own materials.
        gbs["Citadel"] = new($"Citadel"); gbs["Citadel"].transform.parent = plantholder_VC.transform;

        // Base
        gbs["Citadel_Base"] = new($"Base"); gbs["Citadel_Base"].transform.parent = gbs["Citadel"].transform;
        Spawner.SetParentObject(gbs["Citadel_Base"]);
        {
            // The Citadel model uses scale 0.003 and is switched on after spawning, like the
            // volcano model. The ?. skips a failed spawn.
            Spawner.Spawn("Citadel", new(-19.21f, 1.12f, 72.3f), new(270, 270, 0), 0.003f)?.SetActive(true);

            Spawner.Spawn("RockFinal_Desert", new(-17.74f, 0.86f, 72.27f), new(0, 0, 0), 0.01f);
            // These three rocks use per-axis scales. The third is squashed to 0.005 on y.
            Spawner.Spawn("Rock_Round.010", new(-18.39f, 0.75f, 72.48f), new(28.4f, 28f, 0f), new(0.02f, 0.02f, 0.04f));
            // These two rocks are flattened on y, to 0.01 and then 0.005, while x and z stay
            // between 0.034 and 0.05.
            Spawner.Spawn("Rock_Round.010", new(-16.83f, 0.5f, 72.44f), new(0, 0, 0), new(0.04f, 0.01f, 0.04f));
            Spawner.Spawn("Rock_Round.010", new(-16.38f, 0.64f, 72.31f), new(0, 90, 0), new(0.034f, 0.005f, 0.05f));

            // The bridge is tilted 37 degrees on x. The stair below uses a per-axis scale
            // stretched to 0.08 on y.
            Spawner.Spawn("Temple Floor bridge", new(-16.36f, 0.56f, 72.29f), new(37f, 88f, 0f), 0.05f);
            Spawner.Spawn("Temple Floor stair", new(-16.56f, 0.89f, 72.37f), new(0, 0, 0), new(0.05f, 0.08f, 0.05f));
            Spawner.Spawn("TempleWall Chunk", new(-16.71f, 0.99f, 72.00f), new(0, 0, 0), 0.05f);

            // The bare and leafy mangroves share scale 0.01, and the leafy one is turned 90
            // degrees.
            Spawner.Spawn("MangroveTreeBare", new(-16.53f, 0.61f, 72.44f), new(0, 0, 0), 0.01f);
            Spawner.Spawn("MangroveTree", new(-18.25f, 0.97f, 72.18f), new(0, 90, 0), 0.01f);

            // The fly trap keeps its model but loses the VenusFlyTrap component before the shared
            // helper runs.
            VenusFlyTrap = Spawner.Spawn("VenusFlyTrap", new(-17.75f, 1.38f, 72.32f), new(7.82f, 1.26f, 18.21f), 0.05f);
            // global:: selects the component type. Without it the name would refer to the local
            // variable VenusFlyTrap declared above.
            Object.DestroyImmediate(VenusFlyTrap?.GetComponent<global::VenusFlyTrap>());
            DestroySeveralComponents(VenusFlyTrap);
            
            // The worm follows the same two steps: its own component is removed first, then
            // DestroySeveralComponents runs.
            EarlyWorm = Spawner.Spawn("EarlyWorm", new(-17.62f, 1.23f, 72.32f), new(9.43f, 355.78f, 311.88f), 0.1f);
            // global:: is needed again here, because the local EarlyWorm hides the type of the
            // same name.
            Object.DestroyImmediate(EarlyWorm?.GetComponent<global::EarlyWorm>());
            DestroySeveralComponents(EarlyWorm);
            // The leaves, lilypads, basalt decoy, fences and signposts below are never passed to
            // any removal call.
            Spawner.Spawn("VenusLeaves", new(-17.88f, 1.15f, 72.23f), new(22.55f, 358.25f, 351.23f), 0.05f);
            Spawner.Spawn("VenusLeaves", new(-17.54f, 1.14f, 72.19f), new(346.4f, 3.05f, 334.84f), 0.05f);

            Spawner.Spawn("lilypad", new(-16.87f, 0.81f, 72.48f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.05f);
            Spawner.Spawn("lilypad", new(-16.94f, 0.81f, 71.95f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.05f);
            Spawner.Spawn("lilypad", new(-18.32f, 0.81f, 72.18f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.05f);

            // The three belltowers get random yaws and are stripped only after the Citadel group
            // is built.
            belltowers_Volcano = new(3)
            {
                Spawner.Spawn("Belltower", new(-18.09f, 0.55f, 72f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.15f),
                Spawner.Spawn("Belltower", new(-16.44f, 0.55f, 72.07f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.15f),
                Spawner.Spawn("Belltower", new(-18.03f, 0.55f, 72.74f), new(0, UnityEngine.Random.Range(0, 359), 0), 0.15f)
            };

            Spawner.Spawn("Basalt Column fire Decoy", new(-17.52f, 0.19f, 72.67f), new(0, 0, 0), 0.15f);

            // Both fences are turned 270 degrees on x and scaled to 0.02.
            Spawner.Spawn("Fence Maze", new(-17.18f, 0.71f, 72.27f), new(270, 30, 0), 0.02f);
            Spawner.Spawn("Fence Short Wavy", new(-18.28f, 0.72f, 72.40f), new(270, 0, 0), 0.02f);

            // The two signposts differ in scale, 0.05 against 0.1.
            Spawner.Spawn("Signpost", new(-17.92f, 1.01f, 72.42f), new(0, 0, 0), 0.05f);
            Spawner.Spawn("Signpost", new(-16.96f, 0.50f, 72.44f), new(0, 0, 0), 0.1f);

            RavenVoiceThief = Spawner.Spawn("RavenVoiceThief", new(-17.51f, 1.25f, 72.57f), new(0, 0, 0), 0.15f);
            // VoiceThief is removed before the helper runs, as with the other Citadel creatures.
            Object.DestroyImmediate(RavenVoiceThief?.GetComponent<VoiceThief>());
            DestroySeveralComponents(RavenVoiceThief);
            // The three raven eggs sit within a few hundredths of each other. They are passed to
            // DestroySeveralComponents only after the group is built.
            ravenEggs_Volcano = new(3)
            {
                Spawner.Spawn("RavenEgg", new(-17.55f, 1.2f, 72.69f), new(0, 0, 14.96f), 0.1f),
                Spawner.Spawn("RavenEgg", new(-17.5f, 1.21f, 72.7f), new(0, 0, 14.96f), 0.1f),
                Spawner.Spawn("RavenEgg", new(-17.55f, 1.2f, 72.62f), new(0, 0f, 14.96f), 0.1f)
            };

            frog_volcano = Spawner.Spawn("Frog", new(-18.59f, 1.13f, 72.40f), new(11.22f, 71f, 354.52f), 0.1f);
            // FrogTongue is removed before the helper runs.
            Object.DestroyImmediate(frog_volcano?.GetComponent<FrogTongue>());
            DestroySeveralComponents(frog_volcano);
        }

        // This runs after the Citadel group is built. ?. passes through a belltower whose spawn
        // returned null.
        foreach (var belltower in belltowers_Volcano)
        {
            // GhostFire is removed first and the shared helper runs after it, the same order used
            // for every creature above.
            Object.DestroyImmediate(belltower?.GetComponent<GhostFire>());
            DestroySeveralComponents(belltower);
        }
        foreach (var egg in ravenEggs_Volcano)
        {
            // The raven eggs get only the shared helper, with no component removed first.
            DestroySeveralComponents(egg);
        }

        #endregion

        // This runs last and includes inactive objects. LOD groups inside the hidden Alpine
        // variant groups are therefore already off when those groups are switched on.
        plantholder_overhaul.GetComponentsInChildren<LODGroup>(true).ForEach(lod => lod.enabled = false);

        // Only success returns; every failure above throws.
        return true;
    }
}
