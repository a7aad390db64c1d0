/*
 * Tests loading and unloading: the settings written to the config file, translations and bundled
 * map data in memory, the mod version in the local Photon player's properties, a user map file
 * merged over the bundled data, a refused second instance, and Harmony patches removed on dispose.
 */
using System.IO;
using System.Linq;
using HarmonyLib;
using Photon.Pun;
using PlantholderOverhaul;
using UnityEngine;
using Xunit;

public class LoadTests
{
    [Fact]
    public void Load_BindsSettingsLoadsDataAndRefusesASecondInstance()
    {
        using var game = new Game();

        string config = File.ReadAllText(game.ConfigFile);
        foreach (string setting in new[] { "Collect biome data = true", "Force collect biome data = false", "Sync displayed map with the host = true", "Allow other players to interact with your touchscreen menu = true" })
            Assert.Contains(setting, config);
        Assert.Equal("Prev", Plugin.translations["UI_PREV"][0]);
        Assert.True(Plugin.maps_data.GameVersions.ContainsKey("v1.2.0"));
        Assert.Equal("0.1.9", PhotonNetwork.LocalPlayer.CustomProperties["PlantholderOverhaul"]);
        Assert.Contains("Plugin Plantholder Overhaul is loaded!", game.Log);

        // A second Plugin component is added while the first is live; it must log a warning, keep
        // the same bound setting object and add no second load message.
        var syncMap = Plugin.cfg_syncMap;
        new GameObject("Second loader").AddComponent<Plugin>();
        Assert.Contains("hot-reloading this plugin can break things", game.Log);
        Assert.Same(syncMap, Plugin.cfg_syncMap);
        Assert.Single(game.Log.Split('\n'), line => line.Contains("is loaded!"));
    }

    [Fact]
    public void LoadMapData_TakesTheUsersEntriesAndSurvivesABrokenFile()
    {
        // The user file replaces the Level_0 entry, and because that level now has data, start-up
        // does not preload it.
        const string user = "{\"Maps\": {\"Level_0\": {\"BiomeString\": \"SRAV\", \"BiomeVariants\": {\"Roots\": [\"deepwater\"]}, \"Mesa_IsTombOpen\": true}}}";
        using (var game = new Game(dir => WriteMapFile(dir, user)))
        {
            MapInfo level = Plugin.maps_data.GameVersions["v1.2.0"].Maps["Level_0"];
            Assert.Equal("SRAV", level.BiomeString);
            Assert.Equal(new[] { "deepwater" }, level.BiomeVariants["Roots"]);
            Assert.DoesNotContain("Preloading Level_0...", game.Log);
        }

        // A file that is not JSON is reported in the log, and the bundled Level_0 letters STAV
        // stay in use.
        using (var game = new Game(dir => WriteMapFile(dir, "{ not json")))
        {
            Assert.Contains("can't load user map data", game.Log);
            Assert.Equal("STAV", Plugin.maps_data.GameVersions["v1.2.0"].Maps["Level_0"].BiomeString);
        }
    }

    [Fact]
    public void Unload_RemovesThePatches()
    {
        // This is not a using declaration, because the test disposes the game itself and then
        // checks the patches.
        var game = new Game();
        var pretitleStart = AccessTools.Method(typeof(Pretitle), "Start");
        Assert.Contains("Plantholder Overhaul", Harmony.GetPatchInfo(pretitleStart).Owners);

        game.Dispose();

        // GetPatchInfo can return null once no patches remain on the method, so null is treated as
        // having no owners.
        Assert.DoesNotContain("Plantholder Overhaul", Harmony.GetPatchInfo(pretitleStart)?.Owners ?? Enumerable.Empty<string>());
    }

    /// <summary>
    /// The map file's folder is created first, since the game directory may not have it yet.
    /// </summary>
    private static void WriteMapFile(string dir, string json)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Game.MapFile(dir)));
        File.WriteAllText(Game.MapFile(dir), json);
    }
}
