// Stand-in for the game's own start: reads the "game" part of the world file (the levels that
// MapBaker bakes, today's level and the game's texts). Not game API: the host calls it after
// Engine.LoadWorld.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class GameContent
{
    public static void Load()
    {
        JsonNode game = UnityEngine.World.Root["game"];
        JsonArray levels = game["levels"].AsArray();
        new MapBaker
        {
            name = "MapBaker",
            ScenePaths = levels.Select(l => (string)l["scene"]).ToArray(),
            BiomeIDs = levels.Select(l => (string)l["biomes"]).ToList(),
        };
        GameHandler.services.Clear();
        GameHandler.services.Add(new NextLevelService { Data = new NextLevelService.LevelData { CurrentLevelIndex = (int)game["today"] } });
        LocalizedText.gameTexts = game["texts"].Deserialize<Dictionary<string, List<string>>>();
    }
}
