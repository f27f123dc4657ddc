using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class LobbyTests
{
    private const string Panel = "Lobby/scroll/scrollPanel/";
    private const string Casino = "https://casino.example/lobby?src=app&subId=";

    // What each "show" printed, in order after the text before the first one.
    private static string[] Shows(string output)
    {
        // Element 0 is the text before the first "show", so the first show is at index 1. With no
        // "show" at all, the array holds only the whole output.
        string[] parts = output.Split("> show");
        for (int i = 1; i < parts.Length; i++)
        {
            // Each part is cut at the next command prompt so later commands' output does not leak
            // into this show. The last show has no later prompt and runs to the end.
            int end = parts[i].IndexOf("\n> ", StringComparison.Ordinal);
            parts[i] = end < 0 ? parts[i] : parts[i].Substring(0, end);
        }
        return parts;
    }

    private static string LastShow(string output)
    {
        string[] shows = Shows(output);
        // With no show in the output this is the whole output.
        return shows[shows.Length - 1];
    }

    private static string Between(string output, string from, string to)
    {
        // Both markers must be present, with `to` after `from`, or Substring throws. The result
        // includes `from` but not `to`.
        int start = output.IndexOf(from, StringComparison.Ordinal);
        return output.Substring(start, output.IndexOf(to, start + from.Length, StringComparison.Ordinal) - start);
    }

    private static string Tile(string shown, int index)
    {
        // The trailing " [" keeps "Game_1" from matching "Game_10" and up. A missing tile gives -1
        // here, and the next IndexOf throws.
        int start = shown.IndexOf("Game_" + index + " [", StringComparison.Ordinal);
        int next = shown.IndexOf("Game_" + (index + 1) + " [", start, StringComparison.Ordinal);
        // The last tile has no following header, so it ends where the coins block starts at
        // four-space indent.
        return shown.Substring(start, (next < 0 ? shown.IndexOf("    coins", start, StringComparison.Ordinal) : next) - start);
    }

    private static int Count(string text, string part)
    {
        // Escaping makes the brackets, dots and parentheses in `part` match literally. Overlapping
        // matches are not counted.
        return Regex.Matches(text, Regex.Escape(part)).Count;
    }

    private static JsonElement Profile(string prefs)
    {
        // user_info is JSON stored as a string inside the prefs JSON, so it is parsed a second
        // time.
        return JsonDocument.Parse(Support.SavedPrefs(prefs).GetProperty("Strings").GetProperty("user_info").GetString()).RootElement;
    }

    private static string PlayerId(string prefs)
    {
        return Support.SavedPrefs(prefs).GetProperty("Strings").GetProperty("OneSignalStandIn.PlayerId").GetString();
    }

    private static int Loading(string shown)
    {
        // If no loader is shown, the group is empty and int.Parse throws, so the range asserts
        // fail instead of passing on zero.
        return int.Parse(Regex.Match(shown, "tf_loader \\[text \"Loading (\\d+)%\"\\]").Groups[1].Value);
    }

    [Fact]
    public void StartUpLaysOutTheLobbyAndTheLoaderCountsForTenSeconds()
    {
        // A server that takes the connection and never answers: the internet check stays pending.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the OS pick a free port, and the host map below points the games host at it.
        silent.Start();
        try
        {
            string prefs = Support.NewPrefs("{\"Coins\":300,\"OpenGamesIds\":[3]}");
            string map = "games.example=http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
            string[] shows = Shows(Support.Host("lobby", prefs, map, "wait 0.5", "show", "wait 7.5", "show", "wait 3", "show", "quit"));
            string first = shows[1];
            Assert.Contains("front [image back_landscape]", first);
            Assert.Contains("scroll [at (0.0, -40.0) size (1200.0, 520.0)]", first);
            Assert.Contains("coins [at (420.0, 320.0) size (360.0, 80.0)]", first);
            Assert.Contains("scrollPanel [size (0.0, 717.0)]", first);
            Assert.Contains("tf_coins [text \"300\"]", first);
            string[] icons = { "fruit", "seven", "diamond", "pharaoh", "pirate" };
            string[] costs = { "0", "100", "250", "500", "1000" };
            for (int i = 0; i < 5; i++)
            {
                string tile = Tile(first, i);
                Assert.Contains("icon [image " + icons[i] + "]", tile);
                Assert.Contains("cost [text \"" + costs[i] + "\"]", tile);
                // Ids are index + 1, so OpenGamesIds [3] opens Game_2. Game_0 costs 0, which
                // leaves lockers only on tiles 1, 3 and 4.
                Assert.Equal(i != 0 && i != 2, tile.Contains("locker [scale (0.8, 0.8)]"));
            }
            Assert.Equal(5, Count(first, "Game_"));
            // Landscape puts three tiles per row at x -230, 0, 230, with rows 235 apart: Game_3
            // starts the second row at -365 - 235 = -600.
            Assert.Contains("Game_0 [at (-230.0, -365.0) size (220.0, 200.0); button]", first);
            Assert.Contains("Game_3 [at (-230.0, -600.0) size (220.0, 200.0); button]", first);
            // Over ten seconds, 0.5 s is about 5% and 8 s about 80%. The ranges leave slack for
            // timing, and by 11 s the loader is gone.
            Assert.InRange(Loading(first), 1, 20);
            Assert.InRange(Loading(shows[2]), 70, 99);
            Assert.DoesNotContain("Loader", shows[3]);
            Assert.Contains("tf_coins", shows[3]);
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public void RotationRelaysTheSameTilesForTheNewOrientation()
    {
        // Each wait after "screen" gives the relayout time to run before the show.
        string output = Support.Host("lobby", Support.NewPrefs(), Support.Offline, "wait 0.5", "screen 1080 1920", "wait 0.3", "show", "screen 1920 1080", "wait 0.3", "show", "quit");
        string[] shows = Shows(output);
        string portrait = shows[1];
        Assert.Contains("front [image back_portrait]", portrait);
        Assert.Contains("scroll [at (0.0, -80.0) size (680.0, 1000.0)]", portrait);
        Assert.Contains("coins [at (0.0, 560.0) size (360.0, 80.0) scale (0.8, 0.8)]", portrait);
        Assert.Contains("scrollPanel [size (0.0, 1065.0)]", portrait);
        // Portrait puts two tiles per row at x ±170, with rows 270 apart: Game_2 starts the second
        // row at -390 - 270 = -660.
        Assert.Contains("Game_1 [at (170.0, -390.0) size (275.0, 275.0); button]", portrait);
        Assert.Contains("Game_2 [at (-170.0, -660.0) size (275.0, 275.0); button]", portrait);
        // Fresh prefs open only the free tile, so four tiles are locked.
        Assert.Equal(4, Count(portrait, "locker [scale (1.2, 1.2)]"));
        Assert.Equal(5, Count(portrait, "Game_"));
        string landscape = shows[2];
        Assert.Contains("front [image back_landscape]", landscape);
        Assert.Contains("Game_2 [at (230.0, -365.0) size (220.0, 200.0); button]", landscape);
        Assert.Equal(4, Count(landscape, "locker [scale (0.8, 0.8)]"));
        Assert.Equal(5, Count(landscape, "Game_"));
    }

    [Fact]
    public void RealConfigOpensTheCasinoAndCountsTheFirstRealEntry()
    {
        int today = DateTime.Now.DayOfYear;
        // The stored day must differ from today so the day count resets from 7 to 1. On day 1 it
        // uses 2 rather than 0.
        string prefs = Support.NewPrefs("{\"CountLoginThisDay\":7,\"CurrentDayOfYear\":" + (today == 1 ? 2 : today - 1) + "}");
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            string output = Support.Host("lobby", prefs, server.HostMap, "wait 2.5", "show", "quit");
            string id = PlayerId(prefs);
            string shown = LastShow(output);
            Assert.Contains("Cube [web view shown: " + Casino + id + " (insets 0,0,0,0)]", shown);
            Assert.DoesNotContain("Loader", shown);
            Assert.Contains("tf_coins", shown);
            // Only the prefix is matched because the install value varies per run.
            Assert.Contains("[Flurry] event START_GAME {social=https://casino.example/lobby?src=app, count=1, install=", output);
            Assert.Contains("[AppMetrica] event START_GAME {count=1, install=", output);
            Assert.Contains("[Flurry] event Unic_START_GAME {social=https://casino.example/lobby?src=app", output);
            Assert.Contains("[AppMetrica] event Unic_START_GAME {install=", output);
            Assert.Contains("[OneSignal] tag lobbi_main=0", output);
            Assert.Contains("[OneSignal] tag lobbi_game=1", output);
            Assert.Contains("[OneSignal] tag enter_game_this_day=1", output);
            // Installed just now: too new for the shortcut icon.
            Assert.DoesNotContain("ShortcutIcon", output);
            JsonElement profile = Profile(prefs);
            Assert.Equal(1, profile.GetProperty("CountLoginCasino").GetInt32());
            Assert.Equal(1, profile.GetProperty("CountLoginThisDay").GetInt32());
            Assert.Equal(today, profile.GetProperty("CurrentDayOfYear").GetInt32());
            // InstallDate is written during this run as Unix seconds, so it falls within the last
            // minute.
            Assert.InRange(long.Parse(profile.GetProperty("InstallDate").GetString()), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }
    }

    [Fact]
    public void DemoConfigKeepsTheLobbyAndCountsADemoEntryOnce()
    {
        int today = DateTime.Now.DayOfYear;
        // The "install" and "UNIC_START_LOBBY" ints mark those once-only events as already sent.
        // Counts step from 4 to 5 and, on the same day, from 2 to 3.
        string prefs = Support.NewPrefs("{\"InstallDate\":\"123\",\"CountLoginDemo\":4,\"CountLoginThisDay\":2,\"CurrentDayOfYear\":" + today + "}",
            new Dictionary<string, int> { { "install", 1 }, { "UNIC_START_LOBBY", 1 } });
        using (ConfigServer server = new ConfigServer(Support.Config(true)))
        {
            string output = Support.Host("lobby", prefs, server.HostMap, "wait 2.5", "show", "pause", "resume", "wait 2", "quit");
            string shown = LastShow(output);
            Assert.DoesNotContain("web view", shown);
            Assert.DoesNotContain("Loader", shown);
            Assert.Contains("Game_4", shown);
            // Exactly one, although pause and resume run again afterwards.
            Assert.Equal(1, Count(output, "[Flurry] event START_LOBBY {social=demo, count=5, install="));
            Assert.Equal(1, Count(output, "[AppMetrica] event START_LOBBY {count=5, install="));
            Assert.DoesNotContain("UNIC_START_LOBBY", output);
            Assert.Contains("[OneSignal] tag lobbi_main=5", output);
            Assert.Contains("[OneSignal] tag lobbi_game=0", output);
            Assert.Contains("[OneSignal] tag enter_game_this_day=3", output);
            // Resuming without a real config fetches it again; the same demo config is not applied twice.
            Assert.Contains("[Config] Now we have valid config", output.Substring(output.IndexOf("> resume", StringComparison.Ordinal)));
            JsonElement profile = Profile(prefs);
            Assert.Equal(5, profile.GetProperty("CountLoginDemo").GetInt32());
            Assert.Equal(3, profile.GetProperty("CountLoginThisDay").GetInt32());
            Assert.Equal("123", profile.GetProperty("InstallDate").GetString());
        }
    }

    [Fact]
    public void MissingOrBadConfigPublishesNoConfigAndKeepsTheLobby()
    {
        // Bodies are encrypted with the app's own key so they decrypt, and each case fails at a
        // later step: no response, not JSON, or JSON without the game.
        string key = IdsSetting.Instance.KeyConfig;
        string[][] cases =
        {
            new[] { null, "[init] status ClientError" },
            new[] { TripleDesCodec.EncryptText("not json", key), "[init] config is null" },
            new[] { TripleDesCodec.EncryptText("{\"other\": 1}", key), "[init] game not found" },
        };
        foreach (string[] item in cases)
        {
            using (ConfigServer server = new ConfigServer(item[0]))
            {
                // The null case uses the offline map, so that server is never reached.
                string output = Support.Host("lobby", Support.NewPrefs(), item[0] == null ? Support.Offline : server.HostMap, "wait 2.5", "show", "quit");
                string shown = LastShow(output);
                Assert.Contains("[Error] " + item[1], output);
                Assert.Contains("[EventsManager] EnterGame config is null", output);
                Assert.DoesNotContain("Loader", shown);
                Assert.DoesNotContain("web view", shown);
                Assert.Contains("Game_4", shown);
            }
        }
    }

    [Fact]
    public void UnlockingTakesTheCostAndTheProfileIsKeptForTheNextStart()
    {
        string prefs = Support.NewPrefs("{\"Coins\":300,\"OpenGamesIds\":[3]}");
        // Pause writes the prefs to the output before any click, which is what the Between check
        // below reads. Game_1 costs 100, leaving 300 - 100 = 200. Game_4 costs 1000, more than
        // 200, so it stays locked and raises the one popup.
        string output = Support.Host("lobby", prefs, Support.Offline, "wait 1", "pause", "resume",
            "click " + Panel + "Game_1", "click " + Panel + "Game_4", "show", "click " + Panel + "Game_1", "wait 0.2", "quit");
        Assert.Contains("\"Coins\":300,", Between(output, "> pause", "> resume"));
        string shown = LastShow(output);
        Assert.Contains("tf_coins [text \"200\"]", shown);
        Assert.DoesNotContain("locker", Tile(shown, 1));
        Assert.Contains("locker", Tile(shown, 4));
        Assert.Equal(1, Count(output, "[Error] Popup"));
        // The unlocked tile now plays instead of paying again.
        Assert.Contains("[UniWebView] load file:///android_asset/stoppage.html", output);
        JsonElement profile = Profile(prefs);
        Assert.Equal(200, profile.GetProperty("Coins").GetInt32());
        // The new id 2 (Game_1) is appended after the existing 3.
        Assert.Equal("[3,2]", profile.GetProperty("OpenGamesIds").GetRawText());

        // A second run on the same prefs file shows the unlock and balance were saved.
        shown = LastShow(Support.Host("lobby", prefs, Support.Offline, "wait 0.5", "show", "quit"));
        Assert.Contains("tf_coins [text \"200\"]", shown);
        Assert.DoesNotContain("locker", Tile(shown, 1));
        Assert.DoesNotContain("locker", Tile(shown, 2));
        Assert.Contains("locker", Tile(shown, 3));
    }

    [Fact]
    public void BuyingCoinsUnpaidLogsTheFailureAndKeepsTheBalance()
    {
        string prefs = Support.NewPrefs("{\"Coins\":300}");
        string output = Support.Host("lobby", prefs, Support.Offline, "wait 2", "click Lobby/coins/btn_buy", "wait 0.2", "show", "quit");
        // Only the output from the click on is checked, so earlier start-up lines cannot satisfy
        // these asserts.
        string bought = output.Substring(output.IndexOf("> click", StringComparison.Ordinal));
        Assert.Contains("[Soomla] purchase of coins_small cancelled", bought);
        Assert.Contains("[Error] fail bay", bought);
        Assert.Contains("tf_coins [text \"300\"]", LastShow(output));
        Assert.Equal(300, Profile(prefs).GetProperty("Coins").GetInt32());
    }

    [Fact]
    public void PlayingAnOpenGameShowsItsPageUntilEscapeOrBack()
    {
        using (ConfigServer server = new ConfigServer(Support.Config(true)))
        {
            // The page is closed once by the escape key and once by the "<" button.
            string[] shows = Shows(Support.Host("lobby", Support.NewPrefs(), server.HostMap, "wait 2.5", "click " + Panel + "Game_0", "wait 0.2", "show",
                "key escape", "wait 0.1", "show", "click " + Panel + "Game_0", "wait 0.2", "gui <", "wait 0.1", "show", "quit"));
            // The top inset of 96 leaves room for the "<" button above the page.
            Assert.Contains("Cube [web view shown: https://games.example/play/fruit?lobby=1 (insets 0,96,0,0)]", shows[1]);
            Assert.Contains("[button] <", shows[1]);
            Assert.DoesNotContain("tf_coins", shows[1]);
            for (int i = 2; i <= 3; i++)
            {
                Assert.Contains("tf_coins", shows[i]);
                Assert.DoesNotContain("web view", shows[i]);
            }
        }
    }

    [Fact]
    public void OfflineGameShowsTheStoppageAndResumeOnlineFetchesTheConfig()
    {
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            // Down for the internet check and the config request; the check made 5 s later verifies.
            server.DownFor = 2;
            string prefs = Support.NewPrefs();
            // The 6 s wait passes the 5 s re-check, so the app is online before escape.
            string[] shows = Shows(Support.Host("lobby", prefs, server.HostMap, "wait 2", "show", "click " + Panel + "Game_0", "wait 0.2", "show",
                "wait 6", "key escape", "wait 0.1", "show", "gui <", "pause", "resume", "wait 2", "show", "quit"));
            Assert.DoesNotContain("web view", shows[1]);
            Assert.DoesNotContain("Loader", shows[1]);
            Assert.Contains("Cube [web view shown: file:///android_asset/stoppage.html", shows[2]);
            Assert.DoesNotContain("tf_coins", shows[2]);
            // The scene is NoInternet, not Slots, so escape does not close the page once online.
            Assert.Contains("Cube [web view shown: file:///android_asset/stoppage.html", shows[3]);
            Assert.Contains("Cube [web view shown: " + Casino + PlayerId(prefs) + " (insets 0,0,0,0)]", shows[4]);
            Assert.Contains("tf_coins", shows[4]);
        }
    }

    [Fact]
    public void WebViewKeepsTheFirstLoginUrlClosesDisabledPagesAndOpensPushes()
    {
        const string Kept = "https://casino.example/lobby?autologin=old";
        string prefs = Support.NewPrefs("{\"RegisterURL\":\"" + Kept + "\"}");
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            string output = Support.Host("lobby", prefs, server.HostMap, "wait 2.5", "show", "push",
                "push https://casino.example/promo?autologin=new", "pause", "resume", "wait 0.3", "show", "gui <",
                "push https://casino.example/bye?logout=1", "pause", "resume", "wait 0.3", "gui <",
                "push https://casino.example/exit-lobby?autologin=1", "pause", "resume", "wait 0.3", "show", "pause", "resume", "wait 0.3", "quit");
            string id = PlayerId(prefs);
            string[] shows = Shows(output);
            // pauses[n] is the text after the n-th pause and holds the prefs written there.
            string[] pauses = output.Split("> pause");
            Assert.Contains("Cube [web view shown: " + Kept + " (insets 0,0,0,0)]", shows[1]);
            Assert.Contains("[web view shown: https://casino.example/promo?autologin=new&subId=" + id + " (insets", shows[2]);
            // The kept URL is still saved at the second pause, is empty at the third, and ends as
            // the exit-lobby address with subId.
            Assert.Contains("\"RegisterURL\":\"" + Kept + "\"}", pauses[2]);
            Assert.Contains("\"RegisterURL\":\"\"}", pauses[3]);
            Assert.DoesNotContain("exit-lobby", shows[3]);
            Assert.Contains("[web view shown: " + Kept + " ", shows[3]);
            Assert.Equal(1, Count(output, "[UniWebView] load https://casino.example/exit-lobby"));
            Assert.Equal("https://casino.example/exit-lobby?autologin=1&subId=" + id, Profile(prefs).GetProperty("RegisterURL").GetString());
        }
    }

    [Fact]
    public void ShortcutIconIsSentOnceMoreThanFiveDaysAfterInstall()
    {
        // 6 * 86400 = 518400 seconds puts install one day past the five-day mark.
        string installed = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 6 * 86400).ToString();
        string prefs = Support.NewPrefs("{\"InstallDate\":\"" + installed + "\"}", new Dictionary<string, int> { { "install", 1 } });
        using (ConfigServer server = new ConfigServer(Support.Config(false)))
        {
            string first = Support.Host("lobby", prefs, server.HostMap, "wait 2.5", "quit");
            string call = "[Log] [Android] com.timecheck.Info.ShortcutIcon(null, " + Casino + PlayerId(prefs) + ", Lobby)";
            Assert.Equal(1, Count(first, call));
            // create_ico records the send, so the second run below makes no call.
            Assert.Equal(1, Support.SavedPrefs(prefs).GetProperty("Ints").GetProperty("create_ico").GetInt32());
            Assert.Equal(installed, Profile(prefs).GetProperty("InstallDate").GetString());
            string second = Support.Host("lobby", prefs, server.HostMap, "wait 2.5", "quit");
            Assert.DoesNotContain("ShortcutIcon", second);
        }
    }
}
