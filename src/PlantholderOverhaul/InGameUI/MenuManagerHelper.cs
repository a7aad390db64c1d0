using BepInEx.Configuration;

namespace PlantholderOverhaul.InGameUI
{
    public static class MenuManagerHelper
    {
        // Index into Plugin.GetAllMaps() of the displayed map.
        public static int currentLevel = 0;
        // Index into settings of the shown setting.
        public static int currentSetting = 0;
        // Time.time of the last page refresh.
        public static float lastUpdate = 0f;
        public static float updateTreshold = 1f;

        // The settings in the order Plugin.Awake binds them; their texts are UI_SETTING_<id> and UI_DESC_<id>.
        public static string[] settings = { "collectBiomeData", "collectBiomeDataForced", "syncMap", "allowInteractOthers" };

        // Read when used: Awake binds the entries after this class is initialised.
        public static ConfigEntry<bool>[] configs => new[] {
            Plugin.cfg_collectBiomeData,
            Plugin.cfg_collectBiomeData_forced,
            Plugin.cfg_syncMap,
            Plugin.cfg_allowInteractOthers
        };

        // The biome data is collected at game start only.
        public static bool[] settingRequiresRestart = { true, true, false, false };
    }
}
