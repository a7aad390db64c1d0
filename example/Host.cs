// The host's part: the game with its engine, the mod loader and the multiplayer service, played
// over the stand-ins in stubs/. Program reads the player's commands; the tests drive it the same way.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using ExitGames.Client.Photon;
using Photon.Pun;
using PlantholderOverhaul;
using PlantholderOverhaul.InGameUI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public sealed class Host
{
    /// <summary>
    /// Boot uses this path whenever no world file is given: a world.json in the directory the
    /// running program was loaded from.
    /// </summary>
    public static readonly string DefaultWorld = Path.Combine(AppContext.BaseDirectory, "world.json");

    private GameObject modLoader;
    /// <summary>
    /// The plug-in's BepInPlugin attribute, read once at boot. Its GUID goes into event payloads,
    /// and its Version into the join command's mod property.
    /// </summary>
    private BepInPlugin plugin;

    // Reads the world, loads the plug-in as the mod loader does, lets the game load its texts and
    // boots it into Pretitle, then runs frames until the title is up.
    public void Boot(string gameDir, string worldFile = null)
    {
        Engine.LoadWorld(worldFile ?? DefaultWorld);
        GameContent.Load();
        PhotonNetwork.Reset();
        // The config path is set before the plug-in component is added, so a plug-in that resolves
        // its config path while starting up finds it under gameDir/BepInEx/config.
        Paths.ConfigPath = Path.Combine(gameDir, "BepInEx", "config");

        modLoader = new GameObject("BepInEx_Manager");
        Object.DontDestroyOnLoad(modLoader);
        // Single throws unless the assembly holds exactly one BaseUnityPlugin subclass, so boot
        // fails at once when there are none or several.
        Type pluginType = Assembly.Load("PlantholderOverhaul").GetTypes().Single(t => t.IsSubclassOf(typeof(BaseUnityPlugin)));
        plugin = pluginType.GetCustomAttribute<BepInPlugin>();
        modLoader.AddComponent(pluginType);

        LocalizedText.LoadMainTable();
        SceneManager.LoadScene("Pretitle");
        // At most 1000 frames run. If Title is still not the active scene by then, Boot returns
        // quietly and later commands act on whatever scene is current.
        for (int i = 0; i < 1000 && SceneManager.GetActiveScene().name != "Title"; i++)
            Engine.RunFrame();
    }

    // Runs one command; false once the program should end.
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "scene" when words.Length == 2:
                SceneManager.LoadScene(words[1]);
                Engine.RunFrame();
                break;
            case "wait" when words.Length == 2:
                // Seconds are turned into whole frames, rounded up: a wait worth 2.5 frames runs
                // 3.
                Engine.RunFrames((int)Math.Ceiling(Number(words[1]) / Engine.FrameDelta));
                break;
            case "ping" when words.Length == 4:
                if (!Character.localCharacter)
                {
                    Console.WriteLine("No local player in this scene.");
                    break;
                }
                // The RPC method is called directly on the local player's PointPinger, with
                // Vector3.up as its second argument, instead of being sent over the network. One
                // frame then runs.
                Character.localCharacter.GetComponent<PointPinger>().ReceivePoint_Rpc(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])), Vector3.up);
                Engine.RunFrame();
                break;
            case "show":
                Show();
                break;
            case "join" when words.Length >= 2:
                Photon.Realtime.Player player = PhotonNetwork.AddPlayer(int.Parse(words[1]));
                if (words.Length > 2 && words[2] == "mod")
                    player.SetCustomProperties(new Hashtable { { "PlantholderOverhaul", plugin.Version } });
                Console.WriteLine($"Player {player.ActorNumber} joined.");
                break;
            case "master" when words.Length == 2:
                PhotonNetwork.SetMasterClient(int.Parse(words[1]));
                Console.WriteLine($"Player {words[1]} is the master client.");
                break;
            case "event" when words.Length == 4:
                object[] data = { plugin.GUID, words[2], int.Parse(words[3]) };
                // The payload is the GUID, the bus name and the amount, in that order, and Sender
                // is the given actor. One frame runs after delivery.
                PhotonNetwork.NetworkingClient.DeliverEvent(new EventData { Code = 199, Sender = int.Parse(words[1]), CustomData = data });
                Engine.RunFrame();
                break;
            case "quit":
                // Object.Destroy is deferred, so the extra frame lets the loader and its plug-in
                // actually be removed before the program ends.
                Object.Destroy(modLoader);
                Engine.RunFrame();
                return false;
            default:
                Console.WriteLine("Commands: scene NAME | wait SECONDS | ping X Y Z | show | join ACTOR [mod] | master ACTOR | event ACTOR BUS AMOUNT | quit");
                break;
        }
        return true;
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same way in every locale. A malformed number throws.
    /// </summary>
    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // The four signs, the shown menu page, and each planter's active groups and fourth material.
    private static void Show()
    {
        // Only the Shore sign is tested. Once it is set, the other three signs and the four
        // planters are read without checks.
        if (AirportPatcher.text_S == null)
        {
            Console.WriteLine("The lobby is not loaded.");
            return;
        }
        foreach (GameObject sign in new[] { AirportPatcher.text_S, AirportPatcher.text_TR, AirportPatcher.text_AM, AirportPatcher.text_VC })
            Console.WriteLine($"{sign.name}: {Indent(sign.GetComponent<TextMeshPro>().text)}");
        MenuPage page = AirportPatcher.menu?.GetComponentInChildren<MenuPage>();
        if (page != null)
        {
            Console.WriteLine($"Menu page {page.name}:");
            foreach (var (name, text) in page.texts)
                Console.WriteLine($"  {name}: {Indent(text.GetComponent<TextMeshPro>().text)}");
        }
        foreach (GameObject planter in new[] { AirportPatcher.plantholder_S, AirportPatcher.plantholder_TR, AirportPatcher.plantholder_AM, AirportPatcher.plantholder_VC })
        {
            // GetComponentsInChildren also returns the planter itself and every deeper descendant,
            // so the parent tests keep only its direct children and, within each of those, their
            // own direct children.
            var groups = planter.GetComponentsInChildren<Transform>().Where(t => t.parent == planter.transform)
                .Select(t => $"{t.name} [{string.Join(", ", t.gameObject.GetComponentsInChildren<Transform>().Where(c => c.parent == t).Select(c => c.name))}]");
            // sharedMaterials[3] is the fourth slot, so every planter renderer must have at least
            // four materials.
            Console.WriteLine($"{planter.name}: {string.Join("; ", groups)}; 4th material: {planter.GetComponent<Renderer>().sharedMaterials[3].name}");
        }
    }

    /// <summary>
    /// Indenting each line break by four spaces keeps multi-line sign text lined up under its
    /// label.
    /// </summary>
    private static string Indent(string text) => text.Replace("\n", "\n    ");
}
