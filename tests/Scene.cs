using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Assets.Game;
using UnityEngine;
using Xunit;

// The game keeps its scene in statics (UIRoot.list, the Instance fields), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's scene, built once for the whole run; each test connects a server with its own
/// world and logs in through the host's login event.
/// </summary>
static class Scene
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

    static Scene()
    {
        Host.Start(string.Empty);
    }

    /// <summary>The world of stubs/server.json, to change before Login.</summary>
    public static GameServer.World World()
    {
        return JsonSerializer.Deserialize<GameServer.World>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server.json")), Options);
    }

    public static GameServer Login(GameServer.World world = null)
    {
        var file = Path.Combine(AppContext.BaseDirectory, "world.json");
        File.WriteAllText(file, JsonSerializer.Serialize(world ?? World(), Options));
        Host.Connect(file);
        GameUpdate.GetInstance().OpenDev = string.Empty;
        Host.Event("login tester");
        return Host.Server;
    }

    /// <summary>The object at this path under the UI root, active or not.</summary>
    public static GameObject Child(string path)
    {
        var transform = UIRoot.list[0].transform;
        foreach (var name in path.Split('/'))
            transform = Enumerable.Range(0, transform.childCount).Select(transform.GetChild).First(t => t.gameObject.name == name);
        return transform.gameObject;
    }

    public static T Get<T>(string path) where T : class
    {
        return Child(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<UILabel>(path).text;
    }

    public static string Sprite(string path)
    {
        return Get<UI2DSprite>(path).sprite2D.name;
    }

    /// <summary>Taps the child of parent that shows this sprite, then runs a frame.</summary>
    public static void Tap(string parent, string sprite)
    {
        var transform = Child(parent).transform;
        Enumerable.Range(0, transform.childCount).Select(i => transform.GetChild(i).gameObject)
            .First(go => go.GetComponent<UI2DSprite>() != null && go.GetComponent<UI2DSprite>().sprite2D.name == sprite)
            .SendMessage("OnClick", null);
        Application.RunFrame();
    }

    /// <summary>What the action prints: the server's and the device's lines.</summary>
    public static string Output(Action action)
    {
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }
}
