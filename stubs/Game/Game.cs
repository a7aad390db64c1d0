// Stand-in for the game's classes that the plug-in calls or patches. Pretitle.Start,
// LocalizedText.LoadMainTable and PointPinger.ReceivePoint_Rpc are patched by the plug-in, so they
// are never inlined.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zorro.Core;

// The first scene: it goes on to the title.
public class Pretitle : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start() => SceneManager.LoadScene("Title");
}

// The game's text table: key -> texts by language, the first one English.
public class LocalizedText : MonoBehaviour
{
    public static Dictionary<string, List<string>> mainTable = new Dictionary<string, List<string>>();
    public static int currentLanguage;
    internal static Dictionary<string, List<string>> gameTexts = new Dictionary<string, List<string>>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadMainTable()
    {
        foreach (var (key, texts) in gameTexts) mainTable[key] = texts.ToList();
    }

    // The text in the current language as it stands, even empty; the first one only when the list
    // holds no text for that language. A missing key gives the key.
    public static string GetText(string key, bool printDebug = false)
    {
        if (!mainTable.TryGetValue(key, out List<string> texts) || texts.Count == 0)
        {
            if (printDebug) Debug.LogWarning($"No localized text for {key}");
            return key;
        }
        return currentLanguage < texts.Count ? texts[currentLanguage] : texts[0];
    }
}

// The baked list of levels and their biome ids (4th letter: C = caldera, S = the gloom).
public class MapBaker : SingletonAsset<MapBaker>
{
    public string[] ScenePaths = new string[0];
    public List<string> BiomeIDs = new List<string>();

    public string GetBiomeID(int levelIndex) => BiomeIDs[levelIndex];
}

public class GameService { }

public static class GameHandler
{
    internal static readonly List<GameService> services = new List<GameService>();

    public static T GetService<T>() where T : GameService => services.OfType<T>().FirstOrDefault();
}

public class NextLevelService : GameService
{
    public struct LevelData
    {
        public int CurrentLevelIndex;
    }

    public static int debugLevelIndexOffset;

    public LevelData? Data;

    public int NextLevelIndexOrFallback => Data?.CurrentLevelIndex ?? 0;
}

public class Character : MonoBehaviour
{
    public static Character localCharacter;

    // The first character that wakes is the local player's.
    private void Awake()
    {
        if (!localCharacter) localCharacter = this;
    }
}

public class PointPinger : MonoBehaviour
{
    public Character character;

    // The ping's marker is art: nothing is drawn.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReceivePoint_Rpc(Vector3 point, Vector3 hitNormal) { }
}

public class GUIManager : MonoBehaviour
{
    public TMP_Text heroDayText;
}

public class CollisionModifier : MonoBehaviour
{
    public bool applyEffects = true;
}

public class DesertRockSpawner : MonoBehaviour
{
    public List<GameObject> blockerObjects = new List<GameObject>();
    public List<GameObject> enterenceObjects = new List<GameObject>();
}

// A river of lava segments, laid along z up to maxLength.
public class LavaRiver : MonoBehaviour
{
    private const float SegmentLength = 10f;

    public float maxLength = 100f;

    public void Spawn()
    {
        for (float length = 0f; length < maxLength; length += SegmentLength)
        {
            GameObject segment = new GameObject("Lava Segment");
            segment.transform.SetParent(transform, false);
            segment.transform.localPosition = new Vector3(0f, 0f, length);
            segment.AddComponent<CollisionModifier>();
            segment.AddComponent<LODGroup>();
            segment.AddComponent<MeshRenderer>();
        }
    }
}
