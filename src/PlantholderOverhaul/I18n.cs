namespace PlantholderOverhaul
{
    /// <summary>
    /// Texts needed before the game's text table is loaded, such as the settings' descriptions.
    /// </summary>
    public static class I18n
    {
        public const string cfg_collectTip = "true - collect the biome data of the levels that have none on game startup";

        public static string tr(string text)
        {
            return text;
        }
    }
}
