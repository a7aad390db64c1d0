using System;
using System.IO;
using System.Linq;
using PlantholderOverhaul;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One game, booted by the example's host with the plug-in loaded, its output captured.
public sealed class Game : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    public readonly Host Host = new Host();
    public readonly string Dir = Directory.CreateTempSubdirectory("po-game-").FullName;

    public Game(Action<string> prepare = null, string worldFile = null)
    {
        Console.SetOut(output);
        prepare?.Invoke(Dir);
        Host.Boot(Dir, worldFile);
    }

    public string Log => output.ToString();

    public string ConfigFile => Path.Combine(Dir, "BepInEx", "config", Plugin.Id + ".cfg");

    public static string MapFile(string dir) => Path.Combine(dir, "BepInEx", "config", Plugin.Id, "map_info_v1.2.0.json");

    public void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    // Pings the world point of a control of the shown menu page.
    public void Press(string control) =>
        Ping(AirportPatcher.menu.GetComponentsInChildren<Transform>().Single(t => t.name == control).position);

    public void Ping(Vector3 point) => Run(FormattableString.Invariant($"ping {point.x} {point.y} {point.z}"));

    public static string Text(GameObject go) => go.GetComponent<TextMeshPro>().text;

    public static string PageText(string name) =>
        AirportPatcher.menu.GetComponentInChildren<PlantholderOverhaul.InGameUI.MenuPage>().texts[name].GetComponent<TextMeshPro>().text;

    public void Dispose()
    {
        Host.Execute("quit");
        Console.SetOut(console);
        Directory.Delete(Dir, true);
    }
}
