/*
 * Tests the lobby, where the plug-in validates the Airport layout, rebuilds the planters and their
 * biome objects for a chosen map, and labels each biome with coloured text. SwitchBiomes takes a
 * level name or a MapInfo. The tests call it directly once the scene has loaded, then read the
 * results through AirportPatcher.gbs, the static text fields and the planters' materials. Changed
 * layouts, missing variant data and unknown levels each have their own fallback, which the tests
 * check by object state and log lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlantholderOverhaul;
using UnityEngine;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Reads material slot 3 of a planter's renderer, the slot these tests expect SwitchBiomes to
    /// set; it throws if the renderer has fewer than four materials.
    /// </summary>
    private static Material FourthMaterial(GameObject planter) => planter.GetComponent<Renderer>().sharedMaterials[3];

    [Fact]
    public void Lobby_RebuildsThePlantersAsTodaysBiomes()
    {
        using var game = new Game();
        game.Run("scene Airport", "wait 1");

        Assert.Contains("Validating Airport...", game.Log);
        Assert.Contains("Creating menu...", game.Log);
        Assert.DoesNotContain("Can't spawn", game.Log);
        // Carriage returns are removed so the two consecutive log lines match as one string
        // whatever the line endings are.
        Assert.Contains("Switching biomes to Level_0...\n[Info : Plantholder Overhaul] Done.", game.Log.Replace("\r", ""));
        // The biome name alternates the two colours letter by letter, and the variant name follows
        // after a colon.
        Assert.StartsWith("<#ffee60>S</color><#ccbf4e>h</color>", Game.Text(AirportPatcher.text_S));
        Assert.EndsWith(": Red beach", Game.Text(AirportPatcher.text_S));
        Assert.Contains("Lava rivers", Game.Text(AirportPatcher.text_TR));
        Assert.Contains("Spiky", Game.Text(AirportPatcher.text_AM));

        var gbs = AirportPatcher.gbs;
        // Shown objects are checked with activeInHierarchy, so their parents must be active too;
        // hidden ones are checked with activeSelf, so an object fails even if only it is switched
        // on.
        Assert.True(gbs["Tropics_lava"].activeInHierarchy && gbs["Alpine_spiky"].activeInHierarchy && gbs["Volcano_Base"].activeInHierarchy);
        Assert.False(gbs["Roots"].activeSelf || gbs["Mesa"].activeSelf || gbs["Citadel"].activeSelf || gbs["Tropics_ivy"].activeSelf);
        Assert.Equal("M_RedRock", FourthMaterial(AirportPatcher.plantholder_S).name);
        Assert.Equal("M_Lava", FourthMaterial(AirportPatcher.plantholder_VC).name);
        // The AM planter gets a processed copy of a cloned ice material, so only the start of its
        // name is compared.
        Assert.StartsWith("M_Rock_ice(Clone)_Processed", FourthMaterial(AirportPatcher.plantholder_AM).name);
    }

    [Fact]
    public void Lobby_RefusesAChangedLayout()
    {
        string world = Path.Combine(Path.GetTempPath(), "po-changed-world.json");
        // Renaming one planter in the world file is enough to fail validation. The file can be
        // deleted right after construction because the world is read while the game is built.
        File.WriteAllText(world, File.ReadAllText(Host.DefaultWorld).Replace("\"Planter (2)\"", "\"Planter (3)\""));
        using var game = new Game(worldFile: world);
        File.Delete(world);
        game.Run("scene Airport");

        Assert.Contains("Can't validate the Airport", game.Log);
        Assert.DoesNotContain("Patching Airport...", game.Log);
        Assert.Empty(AirportPatcher.gbs);
        Assert.Null(AirportPatcher.menu);
    }

    [Fact]
    public void SwitchBiomes_FallsBackToTheMapsLettersThenToTodaysBiomes()
    {
        using var game = new Game();
        game.Run("scene Airport");

        // Level_3 has no stored data, so only its letters are used: the shore label has no variant
        // part, and the plain Alpine group shows without spikes.
        AirportPatcher.SwitchBiomes("Level_3");
        Assert.Contains("no information collected for \"Level_3\"", game.Log);
        Assert.Equal("<#ffee60>S</color><#ccbf4e>h</color><#ffee60>o</color><#ccbf4e>r</color><#ffee60>e</color>", Game.Text(AirportPatcher.text_S));
        Assert.True(AirportPatcher.gbs["Alpine_Base"].activeInHierarchy);
        Assert.False(AirportPatcher.gbs["Alpine_spiky"].activeSelf);

        // With the whole game version removed every level is unknown, so the switch falls back to
        // today's biomes: Tropics shows and Roots is hidden.
        Plugin.maps_data.GameVersions.Remove("v1.2.0");
        AirportPatcher.SwitchBiomes("Level_1");
        Assert.Contains("level \"Level_1\" just does not exist", game.Log);
        Assert.True(AirportPatcher.gbs["Tropics"].activeSelf);
        Assert.False(AirportPatcher.gbs["Roots"].activeSelf);
    }

    [Fact]
    public void SwitchBiomes_ShoreVariantsRecolourTheRocksOrSwapTheBushes()
    {
        using var game = new Game();
        game.Run("scene Airport");
        // In Level_0 the small shore rocks carry the red rock. Switching to Level_1 recolours the
        // same renderers with the salt rock, hides the bushes and shows the real-salt group.
        var rocks = AirportPatcher.gbs["Shore_Base"].GetComponentsInChildren<Renderer>().Where(r => r.name.StartsWith("Rock_Lil"));
        Assert.NotEmpty(rocks);
        Assert.All(rocks, r => Assert.Equal("M_RedRock", r.sharedMaterials[0].name));

        AirportPatcher.SwitchBiomes("Level_1");

        Assert.False(AirportPatcher.gbs["Shore_Bushes"].activeSelf);
        Assert.True(AirportPatcher.gbs["Shore_RealSalt"].activeSelf);
        Assert.All(rocks, r => Assert.Equal("M_RealSaltRock", r.sharedMaterials[0].name));
        // Passing true includes inactive children, so the driftwood is found even if its group is
        // hidden.
        var driftwood = AirportPatcher.gbs["Shore"].GetComponentsInChildren<Renderer>(true).First(r => r.name == "Driftwood");
        Assert.Equal("M_Foliage_Beach Bark_Dark", driftwood.sharedMaterials[0].name);
    }

    [Fact]
    public void SwitchBiomes_BiomesWithoutVariantDataStillSwitch()
    {
        using var game = new Game();
        game.Run("scene Airport");
        // The letters name five biomes but there are no variants, so the shore label is empty
        // while the base groups and the VC planter's lava still switch.
        var map = new MapInfo("STAMV");
        map.BiomeVariants.Clear();

        AirportPatcher.SwitchBiomes(map);

        Assert.Equal("", Game.Text(AirportPatcher.text_S));
        Assert.True(AirportPatcher.gbs["Tropics_Base"].activeInHierarchy && AirportPatcher.gbs["Mesa_Base"].activeInHierarchy);
        Assert.Equal("M_Lava", FourthMaterial(AirportPatcher.plantholder_VC).name);
    }

    [Fact]
    public void SwitchBiomes_ShowsTheAlpineLavaRivers()
    {
        using var game = new Game();
        game.Run("scene Airport");

        // The collection initializer adds to the existing BiomeVariants dictionary instead of
        // replacing it.
        AirportPatcher.SwitchBiomes(new MapInfo("A") { BiomeVariants = { ["Alpine"] = new List<string> { "lava" } } });

        var rivers = AirportPatcher.gbs["Alpine_lava"].GetComponentsInChildren<Renderer>();
        Assert.NotEmpty(rivers);
        Assert.All(rivers, r => Assert.True(r.enabled));
    }

    [Fact]
    public void SwitchBiomes_AfterRootsTheTropicsRocksGetTheTropicsRockAgain()
    {
        using var game = new Game();
        game.Run("scene Airport");

        // With both letters, Roots comes second and gives every shown rock its forest rock.
        AirportPatcher.SwitchBiomes(new MapInfo("TR"));
        // After TR, switching to Level_0 must leave every rock material under Tropics as the
        // processed tropics rock, with none left over from Roots.
        AirportPatcher.SwitchBiomes("Level_0");

        var rocks = AirportPatcher.gbs["Tropics"].GetComponentsInChildren<Renderer>().SelectMany(r => r.sharedMaterials).Where(m => m.name.Contains("rock", System.StringComparison.OrdinalIgnoreCase));
        Assert.NotEmpty(rocks);
        Assert.All(rocks, m => Assert.StartsWith("M_Rock_Tropics_Processed", m.name));
    }

    [Fact]
    public void GetBiomeTexts_ShowsTheIdOfAVariantWithoutText()
    {
        using var game = new Game();
        var map = new MapInfo("S") { BiomeVariants = { ["Shore"] = new List<string> { "pinkbeach" } } };

        // The arguments are the biome, two colours and the map; entry 1 is the variant text, which
        // for an unknown id shows a yellow label followed by the id.
        var texts = AirportPatcher.GetBiomeTexts("Shore", "ffee60", "ccbf4e", map);

        Assert.Equal("<#ffff22>Unknown variant</color> (pinkbeach)", texts[1]);
    }

    [Fact]
    public void Spawn_WithoutASourceGivesNull()
    {
        using var game = new Game();
        Spawner.SetParentObject(new GameObject("Group"));
        // A prefab set to null and a name with no entry both give null, and the test checks the
        // log message for the missing name.
        Plugin.Prefabs["Plane"] = null;

        Assert.Null(Spawner.Spawn("Plane", Vector3.zero, Vector3.zero, 1f));
        Assert.Null(Spawner.Spawn("No such object", Vector3.zero, Vector3.zero, Vector3.one));
        Assert.Contains("Can't spawn \"No such object\"", game.Log);
    }
}
