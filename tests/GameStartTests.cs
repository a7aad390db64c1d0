/*
 * Tests start-up, where each test builds a fresh Game that runs the plug-in through to the title
 * scene, then checks the saved map file, the log and the plug-in's static state. The preload
 * theory copies the directory of a finished first run into a second run with edited settings, so
 * the second start already has collected data and differs only in its config. Other tests load
 * levels side by side and call the analyzer on them, or check the biome ID correction directly.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PlantholderOverhaul;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameStartTests
{
    [Fact]
    public void GameStart_CollectsTheLevelsThenLoadsTheAssetsAndGoesToTheTitle()
    {
        using var game = new Game();

        // The map file is read back from disk rather than from Plugin.maps_data, so this checks
        // what start-up actually saved: three levels, with Level_1 holding its letters, a Mesa
        // variant and an open tomb.
        var maps = JsonConvert.DeserializeObject<MapsInfo>(File.ReadAllText(Game.MapFile(game.Dir))).Maps;
        Assert.Equal(new[] { "Level_0", "Level_1", "Level_2" }, maps.Keys.OrderBy(k => k));
        Assert.Equal("SRMC", maps["Level_1"].BiomeString);
        Assert.Equal(new[] { "cactushell" }, maps["Level_1"].BiomeVariants["Mesa"]);
        Assert.True(maps["Level_1"].Mesa_IsTombOpen);

        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so even a hidden overlay
        // left over after start-up fails this check.
        Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<GameObject>(), go => go.name == "PO_BlackoutOverlay");
        Assert.True(Plugin.is_initialized);
        Assert.False(Plugin.is_startup);
        Assert.DoesNotContain("is not loaded!", game.Log);
        // Assert.True on a Unity object uses its bool conversion, which is false for destroyed
        // objects as well as null, so every prefab must still be alive.
        Assert.All(Plugin.Prefabs.Values, prefab => Assert.True(prefab));
        Assert.Equal("M_Rock_Tropics_Processed", Plugin.ProcessedMaterials["M_Rock_Tropics"].name);
        Assert.Equal("DarumaDropOne-Regular SDF", Plugin.Font.name);
    }

    [Theory]
    [InlineData("true", "false", new[] { "Level_3" })]
    [InlineData("true", "true", new[] { "Level_0", "Level_1", "Level_2", "Level_3" })]
    [InlineData("false", "true", new string[0])]
    public void GameStart_PreloadsTheLevelsTheSettingsAskFor(string collect, string force, string[] preloaded)
    {
        string dir;
        // The first game runs only to produce a directory with collected map data and a config
        // file, which is copied out before the game is disposed.
        using (var first = new Game())
        {
            dir = Directory.CreateTempSubdirectory("po-second-").FullName;
            CopyDirectory(first.Dir, dir);
        }
        string config = Path.Combine("BepInEx", "config", Plugin.Id + ".cfg");
        using var game = new Game(next =>
        {
            CopyDirectory(dir, next);
            // Replace only matches the exact default lines the first run wrote, so the theory's
            // values take effect only while those defaults stay the same.
            File.WriteAllText(Path.Combine(next, config), File.ReadAllText(Path.Combine(dir, config))
                .Replace("Collect biome data = true", $"Collect biome data = {collect}")
                .Replace("Force collect biome data = false", $"Force collect biome data = {force}"));
        });
        Directory.Delete(dir, true);

        // Traced: collect true with force false preloads only Level_3, because the first run
        // already stored Level_0 to Level_2; force true preloads all four; collect false preloads
        // nothing even when forced. Trim drops a trailing carriage return.
        var lines = game.Log.Split('\n').Where(l => l.Contains("Preloading")).Select(l => l.Trim());
        Assert.Equal(preloaded.Select(level => $"[Info : Plantholder Overhaul] Preloading {level}..."), lines);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelVisit_StoresTheLevelAnewAndSavesIt()
    {
        using var game = new Game();
        // The file and the in-memory Level_2 entry under "v1.2.0" are both removed, so the stored
        // entry after the visit can only come from analysing the level again.
        File.Delete(Game.MapFile(game.Dir));
        Plugin.maps_data.GameVersions["v1.2.0"].Maps.Remove("Level_2");

        game.Run("scene Level_2");

        var maps = JsonConvert.DeserializeObject<MapsInfo>(File.ReadAllText(Game.MapFile(game.Dir))).Maps;
        Assert.Equal("STMV", maps["Level_2"].BiomeString);
        Assert.False(maps["Level_2"].Mesa_IsTombOpen);
    }

    [Fact]
    public void LevelAnalyzer_RefusesForeignLevelsAndNamesVariantsAndTheTomb()
    {
        using var game = new Game();
        // All four levels are loaded additively, and one frame is run so they are all present at
        // once before the analyzer looks each one up by name.
        foreach (string level in new[] { "Level_0", "Level_1", "Level_2", "Level_3" })
            SceneManager.LoadSceneAsync(level, LoadSceneMode.Additive);
        Engine.RunFrame();

        // Both the title scene and Level_3 give null.
        Assert.Null(LevelAnalyzer.AnalyzeLevel("Title"));
        Assert.Null(LevelAnalyzer.AnalyzeLevel("Level_3"));

        MapInfo level0 = LevelAnalyzer.AnalyzeLevel("Level_0");
        Assert.Equal("STAV", level0.BiomeString);
        Assert.Equal(new[] { "redbeach" }, level0.BiomeVariants["Shore"]);
        Assert.Equal(new[] { "lava" }, level0.BiomeVariants["Tropics"]);

        MapInfo level1 = LevelAnalyzer.AnalyzeLevel("Level_1");
        Assert.Equal(new[] { "cavemania" }, level1.BiomeVariants["Roots"]);
        Assert.True(level1.Mesa_IsTombOpen);
        Assert.False(LevelAnalyzer.AnalyzeLevel("Level_2").Mesa_IsTombOpen);

        // ScorpionHell becomes scorpionshell, while GeyserHell is only lower-cased.
        Assert.Equal("scorpionshell", LevelAnalyzer.RemapVariant("ScorpionHell"));
        Assert.Equal("geyserhell", LevelAnalyzer.RemapVariant("GeyserHell"));
    }

    /// <summary>
    /// Only the fourth letter changes: C becomes V, S becomes C and V stays, so STAC gives STAV and
    /// SRMS gives SRMC.
    /// </summary>
    [Theory]
    [InlineData("STAC", "STAV")]
    [InlineData("SRMS", "SRMC")]
    [InlineData("STAV", "STAV")]
    public void CorrectTheBiomesIDs_ReadsTheFourthLetter(string id, string biomes)
    {
        Assert.Equal(biomes, Plugin.CorrectTheBiomesIDs(id));
    }

    /// <summary>
    /// Copies each file to the same relative path under the target, creating folders as needed and
    /// overwriting existing files; empty folders are not copied.
    /// </summary>
    private static void CopyDirectory(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }
}
