using System.Collections.Generic;
using Newtonsoft.Json;

namespace PlantholderOverhaul
{
    /// <summary>
    /// Map data of every game version, keyed by the version ("v1.2.3").
    /// </summary>
    public class FullGameData
    {
        public Dictionary<string, MapsInfo> GameVersions = new Dictionary<string, MapsInfo>();
    }

    /// <summary>
    /// Map data of one game version, keyed by the map's scene name.
    /// </summary>
    public class MapsInfo
    {
        public Dictionary<string, MapInfo> Maps = new Dictionary<string, MapInfo>();
    }

    /// <summary>
    /// One map: its biome letters, the variant ids of each biome, and whether the Mesa tomb is open.
    /// </summary>
    public class MapInfo
    {
        public string BiomeString = "";
        public Dictionary<string, List<string>> BiomeVariants = new Dictionary<string, List<string>>();
        public bool Mesa_IsTombOpen = false;

        /// <summary>
        /// Each biome whose letter is in biomeString starts with no variants.
        /// </summary>
        public MapInfo(string biomeString)
        {
            BiomeString = biomeString;
            foreach (var (letter, name) in AirportPatcher.AVAILABLE_BIOMES)
            {
                if (biomeString.Contains(letter))
                    BiomeVariants[name] = new List<string>();
            }
        }

        // Stored data is read back as it was written.
        [JsonConstructor]
        private MapInfo()
        {
        }
    }
}
