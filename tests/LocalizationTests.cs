/*
 * Checks that the plug-in's texts are joined into the game's localization table, with English used
 * where another language's entry is empty.
 */
using System.Collections.Generic;
using System.Reflection;
using PlantholderOverhaul;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void Localization_JoinsTheGamesTableWithEnglishForEmptyTexts()
    {
        using var game = new Game();
        Assert.Equal("Prev", Plugin.GetText("UI_PREV"));

        // The plug-in adds its texts once; the test lets the next table load add them again.
        typeof(Plugin).GetField("is_localized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        // The second language's text is empty, so with currentLanguage 1 GetText must return the
        // English text.
        Plugin.translations["TEST_GREETING"] = new List<string> { "Hello", "" };
        LocalizedText.currentLanguage = 1;
        try
        {
            LocalizedText.LoadMainTable();

            Assert.Equal("Hello", Plugin.GetText("TEST_GREETING"));
            // The game's own texts for language 1 must still load alongside the added ones.
            Assert.Equal("Flughafen", LocalizedText.GetText("NAME_AIRPORT"));
        }
        finally
        {
            // Both values are static, so they are reset even when an assert fails to keep later
            // tests unaffected.
            LocalizedText.currentLanguage = 0;
            Plugin.translations.Remove("TEST_GREETING");
        }
    }
}
