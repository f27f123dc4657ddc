using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One in-process lobby, started offline, shared by this class and cleared afterwards.
public sealed class LobbyFixture : IDisposable
{
    /// <summary>
    /// The lobby is loaded once for the whole class, and the player runs for 1.5 seconds so every
    /// test starts from a lobby that has already had that time to run.
    /// </summary>
    public LobbyFixture()
    {
        Player.LoadScene(Program.BuildLobby);
        Player.Run(1.5f);
    }

    public void Dispose()
    {
        // The scene text must contain "imgui:", or IndexOf gives -1 and Substring throws. Only
        // lines before it with exactly two leading spaces are top-level objects, and the name is
        // the text before " [": "  Lobby [..." gives "Lobby".
        string scene = Player.Describe();
        foreach (string line in scene.Substring(0, scene.IndexOf("imgui:", StringComparison.Ordinal)).Split('\n').Where(l => Regex.IsMatch(l, "^  [^ ]")))
        {
            UnityEngine.Object.Destroy(Player.Find(line.Substring(2).Split(new string[] { " [" }, StringSplitOptions.None)[0]));
        }
        // Destroy only takes effect at the end of a frame, so one frame is run to remove the
        // objects before another class loads its scene.
        Player.Frame();
    }
}

public class LobbySceneTests : IClassFixture<LobbyFixture>
{
    [Fact]
    public void PaidPurchaseAddsThePackValueToTheCoins()
    {
        Text coins = Player.Find("Lobby/coins/tf_coins").GetComponent<Text>();
        int before = int.Parse(coins.text);
        // The paid answer is switched off in finally, so a failing click does not leave it on for
        // other tests that share this lobby.
        SoomlaStore.AnswerPaidForTest(true);
        try
        {
            Assert.Null(Player.Click("Lobby/coins/btn_buy"));
        }
        finally
        {
            SoomlaStore.AnswerPaidForTest(false);
        }
        // The pack adds 1000, so 250 coins become 1250. The label and the stored coins must both
        // show the new total.
        Assert.Equal((before + 1000).ToString(), coins.text);
        Assert.Equal(before + 1000, GameCore.Instance2.UserInfoProperty.Coins);
    }

    [Fact]
    public void ConfigsAreStoredAndTheOpenViewFollowsThem()
    {
        // Each apply method must store the exact config object it is given, so the check is by
        // reference, not by value.
        foreach (Action<Config> apply in new Action<Config>[] { AppSettings.ApplyDemoConfig, AppSettings.ApplyCasinoConfig, AppSettings.ApplyCreditsConfig,
            AppSettings.ApplySpinConfig, AppSettings.ApplyPopupConfig, AppSettings.ApplyLocationConfig, AppSettings.ApplyCustomConfig })
        {
            Config config = new Config { isDemo = true };
            apply(config);
            Assert.Same(config, AppSettings.CurrentConfig);
        }
        WebViewHost views = GameCore.Instance2.WebViewProperty;
        views.OpenSlot("CASINO", "https://casino.example/lobby");
        views.CloseSlotWithInternetError("CASINO");
        Assert.Contains("web view shown: " + AppSettings.LockedUrl, Player.Describe());
        // The scene is set to Lobby first so the switch to NoInternet below can be seen.
        GameCore.CurrentScene = SceneKind.Lobby;
        views.CloseSlotWithNoInternet("CASINO");
        Assert.Contains("web view shown: " + AppSettings.StoppageUrl, Player.Describe());
        Assert.Equal(SceneKind.NoInternet, GameCore.CurrentScene);

        // A non-demo casino config opens the CASINO slot and a demo one closes it again. The web
        // view only disappears from the scene after the next frame.
        AppSettings.ApplyCasinoConfig(new Config { isDemo = false });
        Assert.True(views.HasSlot("CASINO"));
        AppSettings.ApplyCasinoConfig(new Config { isDemo = true });
        Assert.False(views.HasSlot("CASINO"));
        Assert.Equal(SceneKind.Lobby, GameCore.CurrentScene);
        Player.Frame();
        Assert.DoesNotContain("web view", Player.Describe());

        // After a null config throws, no config is current, so this step has to come last.
        Assert.Throws<NullReferenceException>(() => AppSettings.ApplyCasinoConfig(null));
        Assert.Null(AppSettings.CurrentConfig);
    }

    [Fact]
    public void StateChangesAreReportedToEveryService()
    {
        // Both services get the same event with their keys in a different order. The install value
        // may be any number.
        string log = Logs.Capture(() => SceneRouter.TrackStateChange(3));
        Assert.Matches(@"\[Log\] \[Flurry\] event validation_state \{state=3, install=\d+\}", log);
        Assert.Matches(@"\[Log\] \[AppMetrica\] event validation_state \{install=\d+, state=3\}", log);
        Assert.Equal("3", OneSignal.Tags["validation_state"]);
    }
}

public class SceneTests
{
    [Fact]
    public void SlotSceneSpinsFromTheSceneButtonWithTheMachineGuiOff()
    {
        // The slot starts with 100 credits and a bet of 1, so one spin leaves 99. The empty imgui
        // section at the end shows that the machine's own GUI draws nothing.
        string output = Support.Host("slot", Support.NewPrefs(), Support.Offline, "wait 0.2", "show", "click GUI/Spin", "wait 0.2", "show");
        Assert.Contains("5ReelSlot2D [slot ready, credits 100, bet 1,", output);
        Assert.Contains("> click GUI/Spin\n[Log] Spinning\n", output);
        string shown = Support.LastShow(output);
        Assert.Contains("5ReelSlot2D [slot spinning, credits 99, bet 1,", shown);
        Assert.EndsWith("imgui:\n", shown);
    }

    [Fact]
    public void SlotGuiRunsTheMachine()
    {
        string output = Support.Host("slotgui", Support.NewPrefs(), Support.Offline, "wait 0.2", "gui Get Credits", "gui Lines Played: 1",
            "gui Bet Per Line: 1", "gui Show Pays", "show", "gui Spin", "wait 0.2", "show", "gui Stop", "wait 1", "show");
        // shows[0] is the output before the first "show", so shows[1] to shows[3] are the three
        // snapshots in order.
        string[] shows = output.Split(new string[] { "> show" }, StringSplitOptions.None);
        // Get Credits takes 100 to 200. The spin then takes the total bet of 4, which leaves 196.
        Assert.Contains("[label] Credits: 200\n", shows[1]);
        Assert.Contains("[label] Total Bet: 4\n", shows[1]);
        Assert.Contains("[window] Pays\n  [label] Sevens\n", shows[1]);
        Assert.Contains("[button] Hide Pays\n", shows[1]);
        Assert.Contains("[button] Stop\n", shows[2]);
        Assert.Contains("[label] Credits: 196\n", shows[2]);
        Assert.DoesNotContain("Get Credits", shows[2]);
        Match result = Regex.Match(output, @"\[Slot\] spin result: .*, win (\d+), credits (\d+)");
        Assert.True(result.Success, output);
        // After the stop, credits equal 196 plus the win: a win of 20 gives 216.
        Assert.Equal(196 + int.Parse(result.Groups[1].Value), int.Parse(result.Groups[2].Value));
        Assert.Contains("[label] Credits: " + result.Groups[2].Value + "\n", shows[3]);
    }

    [Fact]
    public void SlotGuiShowsWinsOnceSetAndNoBetControlsWhileBusy()
    {
        Player.LoadScene(Program.BuildSlotGui);
        GameObject machine = Player.Find("5ReelSlot2D");
        try
        {
            Slot slot = machine.GetComponent<Slot>();
            // A disabled component gets no Update from Unity, so the states set by hand below stay
            // as they are set.
            slot.enabled = false;
            slot.state = SlotState.playingwins;
            Player.Frame();
            Assert.DoesNotContain("Credits:", Player.Describe());
            // Until a win is set, the playingwins state draws no credits line.
            slot.refs.winCounter.currentWin = new SlotWin { amount = 40 };
            slot.refs.playerData.lastWin = 40;
            Player.Frame();
            string shown = Player.Describe();
            Assert.Contains("[label] 40\n  [label] Total Won: 40\n  [button] Lines Played: 1\n", shown);
            Assert.Contains("[button] Spin\n", shown);
            slot.state = SlotState.snapping;
            Player.Frame();
            shown = Player.Describe();
            Assert.DoesNotContain("Get Credits", shown);
            Assert.Contains("[button] Spin\n  [label] Credits: 100\n", shown);
        }
        finally
        {
            // The machine is destroyed and one frame is run even if an assert fails, so it does
            // not stay behind for later tests in this process.
            UnityEngine.Object.Destroy(machine);
            Player.Frame();
        }
    }

    [Fact]
    public void ReachabilityDemoVerifiesAndFetches()
    {
        // A non-demo config is served, and the host map points games.example at this server so
        // verification can succeed.
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            string output = Support.Host("irv", Support.NewPrefs(), server.HostMap, "wait 2", "type http://games.example/x", "gui Fetch", "wait 1.5", "show");
            string shown = Support.LastShow(output);
            Assert.Contains("[Log] InternetReachabilityVerifier.Status: NetVerified\n", output);
            Assert.Contains("[grid] DefaultByPlatform | Google204 | GoogleBlank | MicrosoftNCSI | MicrosoftConnectTest | Apple | Ubuntu | *CustomMethod*\n", shown);
            Assert.Contains("[label] NetVerified\n", shown);
            Assert.Contains("[button] Fetch\n  [text field] http://games.example/x\n  [label] done\n", shown);
            Assert.Contains("Net status changed: NetVerified\n", shown);
        }
    }

    [Fact]
    public void ReachabilityDemoOfflineShowsTheErrorAndLocksFetch()
    {
        string output = Support.Host("irv", Support.NewPrefs(), Support.Offline, "wait 1.5", "show");
        string shown = Support.LastShow(output);
        Assert.Contains("[Log] InternetReachabilityVerifier.Status: Error\n", output);
        Assert.Contains("[label] Error\n", shown);
        Assert.Contains("[button, disabled] Fetch\n", shown);
        // The error text after "Error: " must not be empty.
        Assert.Matches(@"Net status changed: Error\nError: \S", shown);
    }

    [Fact]
    public void ReachabilityDemoSwitchesMethodReverifiesAndShowsFetchErrors()
    {
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            // The fetch goes to a port that was free a moment earlier and has no listener, so it
            // is refused.
            string output = Support.Host("irv", Support.NewPrefs(), server.HostMap, "wait 2", "select Google204", "select CustomMethod",
                "gui Force reverification", "wait 1.5", "type http://127.0.0.1:" + Support.FreePort() + "/x", "gui Fetch", "wait 1", "show");
            Assert.Contains("[Log] Using custom method with cache buster, base url:\nhttps://games.example/\n", output);
            // NetVerified must be logged before the first select, so the first check finished
            // within the 2-second wait.
            Assert.True(output.Contains("[Log] Net status changed: NetVerified\n> select Google204\n"), output);
            Assert.Contains("[Log] InternetReachabilityVerifier.Status: PendingVerification\n", output);
            // NetVerified is reported once at startup and once after the forced reverification.
            Assert.Equal(2, Regex.Matches(output, @"InternetReachabilityVerifier\.Status: NetVerified").Count);
            Assert.Contains("[label] error:Connection refused", Support.LastShow(output));
        }
    }

    [Fact]
    public void CubeHittingTargetAlertsTheWebViewDemo()
    {
        // Of the three collisions only the two with Target raise alerts. The 0.3-second wait means
        // the second alert comes at least 0.25 seconds after the first.
        string output = Support.Host("cube", Support.NewPrefs(), Support.Offline, "wait 0.2", "collide Target", "wait 0.3", "collide Target", "collide WebDemo");
        MatchCollection alerts = Regex.Matches(output, @"\[UniWebDemo\] alert: ([\d.]+) seconds, first hit: (\w+)");
        Assert.Equal(2, alerts.Count);
        // The invariant culture makes "0.2" parse the same way under any machine locale.
        double first = double.Parse(alerts[0].Groups[1].Value, CultureInfo.InvariantCulture);
        double second = double.Parse(alerts[1].Groups[1].Value, CultureInfo.InvariantCulture);
        Assert.Equal("True", alerts[0].Groups[2].Value);
        Assert.Equal("False", alerts[1].Groups[2].Value);
        Assert.InRange(first, 0.15, 2.0);
        Assert.InRange(second - first, 0.25, 2.0);
    }

    [Fact]
    public void GuiMgrIndexesDirectChildrenAndSwitchesPanels()
    {
        GameObject root = null;
        Player.LoadScene(() =>
        {
            root = new GameObject("Menu");
            root.AddComponent<GUIMgr>();
            GameObject panel = Child(root, "Panel");
            panel.AddComponent<CanvasGroup>();
            panel.SetActive(false);
            // Deep is a grandchild, not a direct child, so every lookup for it returns null and
            // logs one line: six calls give six lines.
            Child(panel, "Deep").AddComponent<Button>();
            Child(root, "Play").AddComponent<Button>();
            Child(root, "Title").AddComponent<Text>();
            Child(root, "Logo").AddComponent<Image>();
            Child(root, "Volume").AddComponent<Slider>();
            Child(root, "Name").AddComponent<InputField>();
        });
        try
        {
            GUIMgr mgr = root.GetComponent<GUIMgr>();
            Assert.NotNull(mgr.getButton("Play"));
            Assert.NotNull(mgr.getText("Title"));
            Assert.NotNull(mgr.getImage("Logo"));
            Assert.NotNull(mgr.getSlider("Volume"));
            Assert.NotNull(mgr.getInputField("Name"));
            string log = Logs.Capture(() =>
            {
                Assert.Null(mgr.getUI("Deep"));
                Assert.Null(mgr.getButton("Deep"));
                Assert.Null(mgr.getText("Deep"));
                Assert.Null(mgr.getImage("Deep"));
                Assert.Null(mgr.getSlider("Deep"));
                Assert.Null(mgr.getInputField("Deep"));
            });
            Assert.Equal(string.Concat(Enumerable.Repeat("[Log] key not found = Deep\n", 6)), log);

            mgr.activatePanel("Panel");
            Assert.True(mgr.getUI("Panel").activeSelf);
            // Panel was created first; activating it moves it to the last sibling place.
            Assert.Equal(new string[] { "Play", "Title", "Logo", "Volume", "Name", "Panel" }, root.transform.Cast<Transform>().Select(t => t.name).ToArray());
            mgr.deactivatePanel("Panel");
            // Deactivation is checked only through CanvasGroup.interactable.
            Assert.False(mgr.getUI("Panel").GetComponent<CanvasGroup>().interactable);
            mgr.activatePanel("Panel");
            Assert.True(mgr.getUI("Panel").GetComponent<CanvasGroup>().interactable);
        }
        finally
        {
            UnityEngine.Object.Destroy(root);
            Player.Frame();
        }
    }

    [Fact]
    public void ResultsWindowListsOnlyFailuresPerKey()
    {
        // ResultsView draws its window from OnGUI on every frame.
        GameObject holder = new GameObject("Results");
        TestResultsWindow window = holder.AddComponent<ResultsView>().Window;
        try
        {
            Player.Frame();
            Assert.DoesNotContain("succeeded", Player.Describe());
            window.ShowWithCursor();
            Player.Frame();
            Assert.Contains("[label] All test succeeded\n  [button] Close\n", Player.Describe());
            Assert.True(Screen.showCursor);

            // Failures are grouped under a bold size-18 header for each key, and each one appears
            // as "name Failure" followed by its message.
            window.AppendResult("SceneA", Result(false, "T1", "boom"));
            window.AppendResult("SceneA", Result(false, "T2", "bad"));
            window.AppendResult("SceneB", Result(false, "T3", "late"));
            Player.Frame();
            string shown = Player.Describe();
            Assert.Contains("[label] 3 tests failed!\n  [text area] <b><size=18>SceneA</size></b>\nT1 Failure\nboom\nT2 Failure\nbad\n<b><size=18>SceneB</size></b>\nT3 Failure\nlate\n", shown);
            Assert.DoesNotContain("All test succeeded", shown);

            // A passing result adds its key's header with an empty body and does not change the
            // failure count.
            window.AppendResult("SceneC", Result(true, "T4", "fine"));
            Player.Frame();
            shown = Player.Describe();
            Assert.Contains("[label] 3 tests failed!\n", shown);
            Assert.Contains("T3 Failure\nlate\n<b><size=18>SceneC</size></b>\n\n", shown);
            Assert.DoesNotContain("T4", shown);

            // The second view has its own window that holds only a passing result.
            window = holder.AddComponent<ResultsView>().Window;
            window.ShowWithCursor();
            window.AppendResult("SceneD", Result(true, "T5", "fine"));
            Player.Frame();
            Assert.Contains("[label] All test succeeded\n", Player.Describe());
        }
        finally
        {
            UnityEngine.Object.Destroy(holder);
            Player.Frame();
        }
    }

    private static æÈPÌă Result(bool passed, string name, string message)
    {
        // Passed results carry "Success" and all others "Failure".
        return new æÈPÌă { gpb = passed, goy = name, gov = passed ? "Success" : "Failure", gow = message };
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Children keep the order in which they were created, which the sibling check relies on.
        child.transform.parent = parent.transform;
        return child;
    }

    private sealed class ResultsView : MonoBehaviour
    {
        public TestResultsWindow Window = new TestResultsWindow();

        private void OnGUI()
        {
            Window.DrawResults();
        }
    }
}
