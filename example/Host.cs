// The host example: plays Unity's part (the scene, its frames and taps) and the Java side, fed
// host events one a line on standard input.
using System;
using System.IO;
using Assets.Game;
using Assets.Game.Message;
using UnityEngine;

public static class Host
{
    public static GameServer Server;

    /// <summary>
    /// args[0] is the payment channel, GameUpdate.OpenDev ("" by default).
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : string.Empty);
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
            Event(line);
    }

    /// <summary>
    /// Builds the scene as Unity would, connects it to a server with the given world, and runs
    /// the first frame.
    /// </summary>
    public static void Start(string openDev, string worldFile = "server.json")
    {
        new GameObject("UI Root").AddComponent<UIRoot>();
        var gameRoot = new GameObject("GameRoot");
        gameRoot.AddComponent<GameRoot>();
        gameRoot.AddComponent<GameUpdate>().OpenDev = openDev;
        new GameObject("GamePay").AddComponent<GamePay>();
        Connect(worldFile);
        Application.RunFrame();
    }

    public static void Connect(string worldFile)
    {
        Server = new GameServer(Path.Combine(AppContext.BaseDirectory, worldFile));
        Net.Server = Server;
    }

    /// <summary>
    /// login &lt;user&gt;, click &lt;path&gt;, wait &lt;seconds&gt;, show or appquit; each
    /// event is followed by a frame.
    /// </summary>
    public static void Event(string line)
    {
        var parts = line.Trim().Split(new[] { ' ' }, 2);
        var arg = parts.Length > 1 ? parts[1] : string.Empty;
        switch (parts[0])
        {
            case "login":
                GameObject.Find("GamePay").SendMessage("loginedmessgae", arg);
                break;
            case "appquit":
                GameObject.Find("GamePay").SendMessage("appquit", arg);
                break;
            case "click":
                var go = GameObject.Find(arg);
                if (go == null)
                    Console.WriteLine("no active object " + arg);
                else
                    go.SendMessage("OnClick", null);
                break;
            case "wait":
                for (int i = 1; i < Math.Round(double.Parse(arg) * 30); i++)
                    Application.RunFrame();
                break;
            case "show":
                Show(GameObject.Find("UI Root").transform, 0);
                break;
            default:
                Console.WriteLine("unknown event " + line);
                break;
        }
        Application.RunFrame();
    }

    private static void Show(Transform transform, int depth)
    {
        var go = transform.gameObject;
        if (!go.activeSelf)
            return;
        var sprite = go.GetComponent<UI2DSprite>();
        var label = go.GetComponent<UILabel>();
        Console.WriteLine("{0}{1}{2}{3}", new string(' ', depth * 2), go.name,
            sprite != null && sprite.sprite2D != null ? " [" + sprite.sprite2D.name + "]" : string.Empty,
            label != null ? " \"" + label.text + "\"" : string.Empty);
        for (int i = 0; i < transform.childCount; i++)
            Show(transform.GetChild(i), depth + 1);
    }
}
