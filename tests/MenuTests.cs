/*
 * Tests the touchscreen menu in the lobby. Pings on buttons turn the displayed level and wrap at
 * both ends, step through the settings and toggle them, while pings beside the buttons do nothing.
 * The page redraws on a timer kept in MenuManagerHelper's static fields, so tests wait before
 * reading the page text.
 */
using System.IO;
using PlantholderOverhaul;
using PlantholderOverhaul.InGameUI;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Starts a game and waits a second in the Airport so the menu exists; the caller disposes the
    /// game.
    /// </summary>
    private static Game Lobby()
    {
        var game = new Game();
        game.Run("scene Airport", "wait 1");
        return game;
    }

    [Fact]
    public void MainPage_ShowsTheMapsAndTurnsThemWithPings()
    {
        using var game = Lobby();
        Assert.Contains("Today's map: Level_0, Displayed map: Level_0", Game.PageText("sInfo"));
        Assert.Contains(": Red beach", Game.PageText("sInfo"));

        game.Press("bNext");
        // The page text and biomes change after a short wait, not during the press itself.
        game.Run("wait 0.1");

        Assert.Contains("Displayed map: Level_1", Game.PageText("sInfo"));
        Assert.Contains("Tomb: <#7fff22>open", Game.PageText("sInfo"));
        Assert.EndsWith(": Black sand", Game.Text(AirportPatcher.text_S));
        Assert.True(AirportPatcher.gbs["Roots"].activeSelf);

        game.Press("bPrev");
        Assert.Equal(0, MenuManagerHelper.currentLevel);
    }

    [Fact]
    public void MainPage_WrapsAtBothEnds()
    {
        using var game = Lobby();

        // Prev from level 0 wraps to 3, which has no data, so the page asks for a visit; Next from
        // 3 wraps back to 0.
        game.Press("bPrev");
        Assert.Equal(3, MenuManagerHelper.currentLevel);
        game.Run("wait 0.1");
        Assert.Contains("Visit this level to collect its biome data", Game.PageText("sInfo"));

        game.Press("bNext");
        Assert.Equal(0, MenuManagerHelper.currentLevel);
    }

    [Fact]
    public void SettingsPage_StepsThroughTheSettingsAndTogglesThem()
    {
        using var game = Lobby();
        // currentSetting is static, so it is reset to make the page open at setting 1 of 4
        // whatever an earlier test left.
        MenuManagerHelper.currentSetting = 0;

        game.Press("bSettings");
        game.Run("wait 0.1");
        Assert.Equal("0.1.9: Settings 1/4\n", Game.PageText("sTitle"));
        Assert.StartsWith("Collect biome data\n", Game.PageText("sConfigInfo"));
        Assert.Contains("Value: <#7fff22>enabled", Game.PageText("sConfigInfo"));

        // Prev from setting 1 wraps to 4, then two Next presses go to 1 and then 2.
        game.Press("bSettingPrev");
        game.Run("wait 1");
        Assert.Equal("0.1.9: Settings 4/4\n", Game.PageText("sTitle"));
        game.Press("bSettingNext");
        game.Press("bSettingNext");
        game.Run("wait 1");
        Assert.Equal("0.1.9: Settings 2/4\n", Game.PageText("sTitle"));

        // Setting 2 is the forced collection, and toggling it also writes the new value to the
        // config file.
        game.Press("tFeatureToggle");
        game.Run("wait 1");
        Assert.True(Plugin.cfg_collectBiomeData_forced.Value);
        Assert.Contains("Force collect biome data = true", File.ReadAllText(game.ConfigFile));
        Assert.Contains("Value: <#7fff22>enabled", Game.PageText("sConfigInfo"));

        game.Press("bBack");
        game.Run("wait 0.1");
        Assert.Equal("MainPage", AirportPatcher.menu.GetComponentInChildren<MenuPage>().name);
    }

    [Fact]
    public void Menu_IgnoresAPingBesideTheButtons()
    {
        using var game = Lobby();
        Transform menu = AirportPatcher.menu.transform;

        // The points are in the menu's local space and lie beside the buttons, including one after
        // the settings page opens, so neither the level nor the setting may change.
        game.Ping(menu.TransformPoint(new Vector3(0f, -2.6f, 0f)));
        game.Ping(menu.TransformPoint(new Vector3(2.1f, -2f, 0f)));
        game.Press("bSettings");
        game.Ping(menu.TransformPoint(new Vector3(0f, 0.5f, 0f)));

        Assert.Equal(0, MenuManagerHelper.currentLevel);
        Assert.False(Plugin.cfg_collectBiomeData_forced.Value);
    }

    [Fact]
    public void Menu_RefreshesThePageOnlyOnceTheThresholdHasPassed()
    {
        using var game = Lobby();
        Assert.Contains("Displayed map: Level_0", Game.PageText("sInfo"));

        // With lastUpdate set to now, the page still shows Level_0 after 0.5 s but Level_2 after
        // 1.1 s, and the redraw also sends the level to the other players.
        MenuManagerHelper.lastUpdate = Time.time;
        MenuManagerHelper.currentLevel = 2;
        game.Run("wait 0.5");
        Assert.Contains("Displayed map: Level_0", Game.PageText("sInfo"));
        game.Run("wait 0.6");
        Assert.Contains("Displayed map: Level_2", Game.PageText("sInfo"));
        Assert.Contains("[Photon] event 199 to Others: [\"Ralrato.PlantholderOverhaul\", \"IAmOnThePage\", 2]", game.Log);
    }
}
