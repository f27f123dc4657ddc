// The host example: plays Unity's part for one scene. It sets the scene up as the scene file would,
// runs the player loop and passes typed commands in, one a line.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Assets.InternetReachabilityVerifier;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static GameObject cube;

    public static int Main(string[] args)
    {
        // With no argument the empty name matches no scene and the usage text is printed.
        string sceneName = args.Length > 0 ? args[0] : string.Empty;
        Action build = sceneName == "lobby" ? BuildLobby
            : sceneName == "slot" ? BuildSlot
            : sceneName == "slotgui" ? (Action)BuildSlotGui
            : sceneName == "irv" ? BuildIrv
            : sceneName == "cube" ? BuildCube
            : null;
        if (build == null)
        {
            Console.WriteLine("usage: host lobby|slot|slotgui|irv|cube");
            // Exit code 2 marks a usage error; a normal quit returns 0.
            return 2;
        }
        Player.LoadScene(build);
        BlockingCollection<string> lines = new BlockingCollection<string>();
        // ReadLine blocks, so input is read on its own thread and frames keep running while
        // waiting.
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            // Null marks end of input; Run turns it into a quit.
            lines.Add(null);
        });
        // Background, so a reader still blocked in ReadLine does not keep the process alive after
        // quit.
        reader.IsBackground = true;
        reader.Start();
        while (!Player.QuitRequested)
        {
            string line;
            // Waits at most 16 ms for a line, which paces the loop near 60 frames a second; at
            // most one command runs per frame.
            if (lines.TryTake(out line, 16))
            {
                Run(line);
            }
            Player.Frame();
        }
        return 0;
    }

    private static void Run(string line)
    {
        if (line == null)
        {
            Player.Quit();
            return;
        }
        Console.WriteLine("> " + line);
        // At most two parts: the command word and everything after the first space. An empty line
        // gives the empty command, which does nothing.
        string[] words = line.Trim().Split(new char[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        string error = null;
        switch (words[0])
        {
            case "wait":
                // Invariant culture, so 0.5 parses the same under every locale; a bad number
                // throws out of Run and ends the host.
                Player.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Console.Write(Player.Describe());
                break;
            case "click":
                error = Player.Click(rest);
                break;
            case "gui":
                error = Player.PressGui(rest);
                break;
            case "select":
                error = Player.SelectGui(rest);
                break;
            case "type":
                Player.TypeText(rest);
                break;
            case "key":
                // Key names match case-insensitively; an unknown name throws.
                Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                break;
            case "screen":
                string[] size = rest.Split(' ');
                Player.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
                break;
            case "pause":
                Player.Pause(true);
                break;
            case "resume":
                Player.Pause(false);
                break;
            case "push":
                // An empty rest opens the notification with no data; otherwise the text is passed
                // as its url.
                OneSignal.OpenNotification("push", rest == string.Empty ? null : new Dictionary<string, object> { { "url", rest } });
                break;
            case "collide":
                error = cube == null ? "no cube in this scene" : Player.Collide(cube, rest);
                break;
            case "quit":
                Player.Quit();
                break;
            case "":
                break;
            default:
                error = "unknown command " + words[0];
                break;
        }
        if (error != null)
        {
            Console.WriteLine("! " + error);
        }
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // A null parent leaves the object at the scene root.
        child.transform.parent = parent == null ? null : parent.transform;
        return child;
    }

    private static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    // Sets a serialized field the way the scene file would.
    private static void Set(object target, string field, object value)
    {
        // Non-public fields are included so private serialized fields can be set; a misspelled
        // name makes GetField return null and this line throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static void BuildLobby()
    {
        GameObject lobby = Child(null, "Lobby");
        GameController controller = lobby.AddComponent<GameController>();
        Set(Add<GameCore>(null, "GameCore"), "gameController", controller);
        Add<Image>(Child(lobby, "background"), "front");
        GameObject scroll = Child(lobby, "scroll");
        scroll.AddComponent<ScrollRect>();
        controller.scrollPanel = (RectTransform)Child(scroll, "scrollPanel").transform;
        CoinsView coins = Add<CoinsView>(lobby, "coins");
        Set(coins, "tf_coins", Add<Text>(coins.gameObject, "tf_coins"));
        Set(coins, "btn_buy", Add<Button>(coins.gameObject, "btn_buy"));
        Set(controller, "backs", new List<Sprite> { new Sprite { name = "back_landscape" }, new Sprite { name = "back_portrait" } });
        controller.PrefabGame = Player.BuildAsset(() =>
        {
            GameObject tile = new GameObject("Game");
            GameView view = tile.AddComponent<GameView>();
            Set(view, "_buttonGame", tile.AddComponent<Button>());
            Set(view, "_icoGame", Add<Image>(tile, "icon"));
            Set(view, "_costField", Add<Text>(tile, "cost"));
            Set(view, "_lockerInfo", Child(tile, "locker"));
            return tile;
        });
        LoaderView loader = Add<LoaderView>(null, "Loader");
        Set(loader, "tf_loader", Add<Text>(loader.gameObject, "tf_loader"));
        Set(loader, "img_progress", Add<Image>(loader.gameObject, "img_progress"));
        Add<OneSignalController>(null, "OneSignal");
        // GetComponent relies on InternetChecker's RequireComponent having added the verifier.
        InternetReachabilityVerifier verifier = Add<InternetChecker>(null, "InternetChecker").GetComponent<InternetReachabilityVerifier>();
        UseGameServer(verifier);
    }

    private static void UseGameServer(InternetReachabilityVerifier verifier)
    {
        verifier.captivePortalDetectionMethod = InternetReachabilityVerifier.CaptivePortalDetectionMethod.CustomMethod;
        // Formats the base URL with an empty argument, so reachability means the game server
        // answers, not a public check URL.
        verifier.customMethodURL = string.Format(AppSettings.BaseUrlFormat, "");
    }

    public static void BuildSlot()
    {
        Add<PrefabUGIUSpin>(null, "SlotSpin");
        GameObject gui = Child(null, "GUI");
        gui.AddComponent<GUIMgr>();
        Add<Button>(gui, "Spin");
    }

    public static void BuildSlotGui()
    {
        UnityEngine.Object.Instantiate(Resources.Load("5ReelSlot2D"));
    }

    public static void BuildIrv()
    {
        GameObject irv = Child(null, "IRV");
        UseGameServer(irv.AddComponent<InternetReachabilityVerifier>());
        irv.AddComponent<SkeletonIRVExample>();
        irv.AddComponent<IRVExample>().internetReachabilityVerifier = irv.GetComponent<InternetReachabilityVerifier>();
    }

    public static void BuildCube()
    {
        // Kept so the collide command has a target; other scenes leave it null.
        cube = Child(null, "Cube");
        cube.AddComponent<UniWebViewCube>().webViewDemo = Add<UniWebDemo>(null, "WebDemo");
        Child(null, "Target");
    }
}
