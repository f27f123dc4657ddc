using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityTest;
using Xunit;

public static class Logs
{
    // What in-process code writes to the console while the action runs.
    public static string Capture(Action action)
    {
        StringWriter log = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }
}

public class LibraryTests
{
    [Fact]
    public void DeviceCallsReachTheAndroidBridge()
    {
        string log = Logs.Capture(() =>
        {
            ErrorReporter.SaveReferrerInit();
            Assert.Null(AnalyticsTracker.GetMacAddress());
            Assert.False(AnalyticsTracker.CheckInfo());
            AnalyticsTracker.SendShortcutIcon("https://casino.example/?subId=1");
            Assert.NotNull(new ValueHolder { Primary = 55.75, Secondary = 37.62 }.CreateAndroidLocation());
        });
        Assert.True(PlayerPrefs.HasKey("FIELD_REFER"));
        Assert.Null(ErrorReporter.ReferrerValue);
        Assert.Contains("[Log] [Android] com.refermanager.InstallReferrerReceiver.GetRefer()\n", log);
        Assert.Contains("[Log] [Android] com.timecheck.Info.GetMacAddress()\n", log);
        Assert.Contains("[Log] [Android] com.timecheck.Info.GetInfo(null)\n", log);
        Assert.Contains("[Log] [Android] com.timecheck.Info.ShortcutIcon(null, https://casino.example/?subId=1, Lobby)\n", log);
        Assert.Contains("[Log] [Android] new android.location.Location()\n[Log] [Android] android.location.Location.setLatitude(55.75)\n"
            + "[Log] [Android] android.location.Location.setLongitude(37.62)\n", log);
    }

    [Fact]
    public void ResourceToolsEncryptAndExportTheJsonRoundTrip()
    {
        string folder = Path.Combine(Support.Root, "src", "Resources", "Json");
        string[] names = { "gamesV2", "bankItems", "ViewLobbyPortrait", "ViewLobbyLandscape" };
        Func<string, string> read = name => File.ReadAllText(Path.Combine(folder, name + ".json"));
        Dictionary<string, string> originals = names.ToDictionary(n => n, read);
        try
        {
            Assert.False(PayloadDecoder.CheckAllEntries());
            Assert.False(PayloadDecoder.CheckAllKeys());
            PayloadDecoder.EncryptAndWriteAll();
            foreach (string name in names)
            {
                Assert.Equal(TripleDesCodec.EncryptText(originals[name], IdsSetting.Instance.KeyForData), read(name));
            }
            Assert.False(File.Exists(Path.Combine(folder, "gamesV1.json")));
            Assert.True(PayloadDecoder.CheckAllEntries());
            Assert.True(PayloadDecoder.CheckAllKeys());
            string encrypted = read("bankItems");
            PayloadDecoder.ScanJsonFiles();
            PayloadDecoder.PreviewDecodedAll();
            PayloadDecoder.PreviewDecodedAllAlt();
            Assert.Equal(encrypted, read("bankItems"));
            Assert.Equal(1000, GameDataLoader.LoadPayItemsThree().Single(p => p.Id == 1).Value);

            Assert.True(PayloadDecoder.WriteAndVerify());
            Assert.Equal(encrypted, File.ReadAllText(Path.Combine(folder, "bankItemsCountLoginCasino")));
            PayloadDecoder.ExportJsonFiles();
            foreach (string name in names)
            {
                Assert.Equal(originals[name], read(name));
            }
        }
        finally
        {
            foreach (string name in names)
            {
                File.WriteAllText(Path.Combine(folder, name + ".json"), originals[name]);
            }
            foreach (string extra in Directory.GetFiles(folder, "*CountLoginCasino"))
            {
                File.Delete(extra);
            }
        }
    }

    [Fact]
    public void DecodersUseTheirOwnKeyAndFailOnAnother()
    {
        string text = "{\"game\": {\"isDemo\": true}}";
        string underConfig = TripleDesCodec.EncryptText(text, IdsSetting.Instance.KeyConfig);
        string underData = TripleDesCodec.EncryptText(text, IdsSetting.Instance.KeyForData);
        Assert.Equal(text, PayloadDecoder.DecodeConfigValue(underConfig));
        Assert.Equal(text, PayloadDecoder.DecodeWithSecondaryKey(underConfig));
        Assert.Equal(text, PayloadDecoder.DecodeForData(underData));
        Assert.Throws<CryptographicException>(() => PayloadDecoder.DecodeConfigValue(underData));
        Assert.Throws<CryptographicException>(() => PayloadDecoder.DecodeWithSecondaryKey(underData));
        Assert.Throws<CryptographicException>(() => PayloadDecoder.DecodeForData(underConfig));

        string cipher = TripleDesCodec.EncryptText("лобби", IdsSetting.Instance.KeyConfig);
        Assert.Equal("uJ4mfc86+VYwEM+Peq+PHg==", cipher);
        Assert.Equal("лобби", PayloadDecoder.DecodeConfigValue(" " + cipher.Replace('+', ' ').TrimEnd('=') + "\n"));
    }

    [Fact]
    public void VectorComparersCompareMagnitudes()
    {
        Vector2Comparer two = new Vector2Comparer();
        Vector3Comparer three = new Vector3Comparer();
        Vector4Comparer four = new Vector4Comparer();
        Assert.True(two.Compare(new Vector2(3, 4), new Vector2(0, 5)));
        Assert.False(two.Compare(new Vector2(3, 4), new Vector2(0, 5.001f)));
        Assert.True(three.Compare(new Vector3(3, 4, 0), new Vector3(0, 0, 5)));
        Assert.False(three.Compare(new Vector3(3, 4, 0), new Vector3(0, 0, 5.001f)));
        Assert.True(four.Compare(new Vector4(1, 2, 2, 4), new Vector4(0, 0, 0, 5)));
        Assert.False(four.Compare(new Vector4(1, 2, 2, 4), new Vector4(0, 0, 0, 5.001f)));
        two.compareType = Vector2CompareMode.MagnitudeNotEquals;
        three.compareType = Vector3CompareMode.MagnitudeNotEquals;
        four.compareType = Vector4CompareMode.MagnitudeNotEquals;
        Assert.True(two.Compare(new Vector2(3, 4), new Vector2(0, 5.001f)));
        Assert.False(three.Compare(new Vector3(3, 4, 0), new Vector3(0, 0, 5)));
        Assert.True(four.Compare(new Vector4(1, 2, 2, 4), new Vector4(0, 0, 0, 5.001f)));
    }

    [Fact]
    public void VectorComparersThrowOnAnotherMode()
    {
        Assert.Throws<Exception>(() => new Vector2Comparer { compareType = (Vector2CompareMode)2 }.Compare(new Vector2(), new Vector2()));
        Assert.Throws<Exception>(() => new Vector3Comparer { compareType = (Vector3CompareMode)2 }.Compare(new Vector3(), new Vector3()));
        Assert.Throws<Exception>(() => new Vector4Comparer { compareType = (Vector4CompareMode)2 }.Compare(new Vector4(), new Vector4()));
    }

    [Fact]
    public void MersenneTwisterGivesTheReferenceOutputs()
    {
        Assert.Equal(3499211612u, new MersenneTwister(5489).NextUInt32());
        MersenneTwister keyed = new MersenneTwister(new int[] { 0x123, 0x234, 0x345, 0x456 });
        Assert.Equal(new uint[] { 1067595299u, 955945823u, 477289528u }, new uint[] { keyed.NextUInt32(), keyed.NextUInt32(), keyed.NextUInt32() });
    }

    [Fact]
    public void MersenneTwisterKeepsItsRangesAndRejectsBadArguments()
    {
        MersenneTwister random = new MersenneTwister(42);
        for (int i = 0; i < 2000; i++)
        {
            Assert.InRange(random.Next(10), 0, 9);
            Assert.InRange(random.Next(-5, 5), -5, 4);
            Assert.InRange(random.NextUInt32(3u, 7u), 3u, 7u);
            Assert.InRange(random.NextUInt32(4u), 0u, 4u);
            double d = random.NextDouble();
            Assert.True(d >= 0 && d < 1, d.ToString());
        }
        MersenneTwister a = new MersenneTwister(7);
        MersenneTwister b = new MersenneTwister(7);
        Assert.Equal(0, a.Next(0));
        Assert.Equal(0, a.Next(1));
        Assert.Equal(3, a.Next(3, 3));
        Assert.Equal(b.NextUInt32(), a.NextUInt32());
        byte[] bytes = new byte[16];
        a.NextBytes(bytes);
        Assert.Equal(Enumerable.Range(0, 16).Select(i => (byte)b.Next(256)).ToArray(), bytes);

        Assert.Throws<ArgumentOutOfRangeException>(() => a.Next(-1));
        Assert.Throws<ArgumentOutOfRangeException>(() => a.Next(5, 4));
        Assert.Throws<ArgumentOutOfRangeException>(() => a.NextUInt32(5u, 5u));
        Assert.Throws<ArgumentNullException>(() => a.NextBytes(null));
        Assert.Throws<ArgumentNullException>(() => new MersenneTwister((int[])null));
    }

    [Fact]
    public void EventBusDeliversInOrderUntilUnsubscribed()
    {
        List<string> calls = new List<string>();
        EventBus.EventCallback first = p => calls.Add("first " + p);
        EventBus.EventCallback second = p => calls.Add("second " + p);
        EventBus.AddSubscriber09("LIBRARY_ORDER", first);
        EventBus.AddSubscriber09("LIBRARY_ORDER", second);
        EventBus.Publish04("LIBRARY_ORDER", 1);
        EventBus.RemoveSubscriber10("LIBRARY_ORDER", first);
        EventBus.Publish04("LIBRARY_ORDER", 2);
        EventBus.RemoveSubscriber10("LIBRARY_ORDER", second);
        EventBus.Publish04("LIBRARY_ORDER", 3);
        Assert.Equal(new string[] { "first 1", "second 1", "second 2" }, calls);
    }

    [Fact]
    public void EventBusVariantsShareOneListPerName()
    {
        Func<string, MethodInfo[]> named = prefix => typeof(EventBus).GetMethods().Where(m => m.Name.StartsWith(prefix, StringComparison.Ordinal)).ToArray();
        MethodInfo[] adds = named("AddSubscriber"), removes = named("RemoveSubscriber"), publishes = named("Publish");
        int[] counts = new int[adds.Length];
        EventBus.EventCallback[] callbacks = Enumerable.Range(0, adds.Length).Select(i => (EventBus.EventCallback)(p => counts[i] += (int)p)).ToArray();
        for (int i = 0; i < adds.Length; i++)
        {
            adds[i].Invoke(null, new object[] { "LIBRARY_MIXED", callbacks[i] });
        }
        foreach (MethodInfo publish in publishes)
        {
            publish.Invoke(null, new object[] { "LIBRARY_MIXED", 1 });
        }
        Assert.All(counts, c => Assert.Equal(publishes.Length, c));
        for (int i = 0; i < removes.Length; i++)
        {
            removes[i].Invoke(null, new object[] { "LIBRARY_MIXED", callbacks[i] });
        }
        EventBus.Publish01("LIBRARY_MIXED", 100);
        Assert.Equal(counts.Select((c, i) => publishes.Length + (i < removes.Length ? 0 : 100)), counts);

        List<string> calls = new List<string>();
        EventBus.EventCallback twice = p => calls.Add("twice");
        EventBus.AddSubscriber09("LIBRARY_TWICE", twice);
        EventBus.AddSubscriber09("LIBRARY_TWICE", twice);
        EventBus.Publish04("LIBRARY_TWICE", null);
        EventBus.RemoveSubscriber10("LIBRARY_TWICE", twice);
        EventBus.Publish04("LIBRARY_TWICE", null);
        Assert.Equal(3, calls.Count);
    }

    [Fact]
    public void SmallToolsLogEraseAndShareOneCoroutineHost()
    {
        List<int> list = new List<int> { 1, 2 };
        List<int> seen = new List<int>();
        string log = Logs.Capture(() =>
        {
            CollectionLogger.LogDictionaryEntries<string, int>(new Dictionary<string, int> { { "gold", 5 } });
            CollectionLogger.LogListItems<int>(list);
            CollectionLogger.ForEachInvoke<int>(list, seen.Add);
        });
        Assert.Equal("[Error] gold 5\n[Error] 1\n[Error] 2\n", log);
        Assert.Equal(list, seen);
        Assert.Throws<NullReferenceException>(() => CollectionLogger.LogListItems<string>(list));

        PlayerPrefs.SetString("library_text", "x");
        PlayerPrefs.SetInt("library_number", 1);
        GameObject saver = new GameObject("Saver");
        saver.AddComponent<DeleteSave>().DeleteAllSave();
        UnityEngine.Object.Destroy(saver);
        Assert.False(PlayerPrefs.HasKey("library_text") || PlayerPrefs.HasKey("library_number"));

        UnityEngine.Object.Destroy(CoroutineManager.Instance.gameObject);
        Player.Frame();
        CoroutineManager host = CoroutineManager.GetOrCreateHost07();
        foreach (MethodInfo accessor in typeof(CoroutineManager).GetMethods().Where(m => m.Name.StartsWith("GetOrCreateHost", StringComparison.Ordinal)))
        {
            Assert.Same(host, accessor.Invoke(null, null));
        }
        Assert.Same(host, CoroutineManager.Instance);
        Assert.Equal("strobotnik.com", host.name);
        UnityEngine.Object.Destroy(host.gameObject);
        Assert.Same(host, CoroutineManager.Instance);
        Player.Frame();
        CoroutineManager fresh = CoroutineManager.Instance;
        Assert.NotSame(host, fresh);
        Assert.Equal("CoroutineManager", fresh.name);
        UnityEngine.Object.Destroy(fresh.gameObject);
        Player.Frame();
    }

    [Fact]
    public void HttpRequestGetsPostsFailsAndTimesOut()
    {
        using (Listener server = new Listener())
        {
            Dictionary<string, string> headers = new Dictionary<string, string> { { "X-Lobby", "7" } };
            byte[] body = Encoding.UTF8.GetBytes("a=1");
            SourceLabel got = Send((r, done) => r.Get(server.Url + "get", done));
            Assert.Equal(new object[] { global::HttpStatusCode.OK, "answer" }, new object[] { got.Status, got.Label });
            Assert.Equal(global::HttpStatusCode.OK, Send((r, done) => r.POST(server.Url + "post", body, headers, done)).Status);
            Send((r, done) => r.POST(server.Url + "plain", body, done));
            Send((r, done) => r.POST(server.Url + "dropped", null, headers, done));
            SourceLabel missing = Send((r, done) => r.Get(server.Url + "missing", done));
            Assert.Equal(new object[] { global::HttpStatusCode.ClientError, "404 Not Found" }, new object[] { missing.Status, missing.Label });
            SourceLabel late = Send((r, done) => { r.TIME_OUT = 0; r.Get(server.Url + "slow", done); });
            Assert.Equal(new object[] { global::HttpStatusCode.ClientError, null }, new object[] { late.Status, late.Label });
            Assert.Equal(new string[] { "GET /get  ", "POST /post 7 a=1", "POST /plain  a=1", "GET /dropped  ", "GET /missing  " }, server.Seen.Take(5).ToArray());
        }
    }

    [Fact]
    public void SettingsLoadTheirAssetOrFallBackToDefaults()
    {
        Assert.Equal("gameconfig.txt", IdsSetting.Instance.GameConfig);
        Assert.True(IdsSetting.Instance.IsIcoCreate);
        Assert.Equal(new string[] { "exit-lobby" }, IdsSetting.Instance.DisableURLs);
        Assert.Equal(IdsSetting.Instance.GameConfig, AppSettings.GameConfigValue);
        foreach (Func<int> seconds in new Func<int>[] { AppSettings.UnixTimeSeconds, AppSettings.ElapsedSinceOffset, AppSettings.ElapsedSinceBaseline })
        {
            Assert.InRange(seconds(), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 2);
        }
        OneSignalSetting.ApplyInstanceSettings();
        Assert.Equal(new string[] { "app", "key", "app" }, new string[] { OneSignalSetting.GetInstanceAppIdOrDefault(), OneSignalSetting.GetKeyIdOrAppKey(), FlurrySetting.GetInstanceAppIdOrDefault() });
    }

    private static SourceLabel Send(Action<HTTPRequest, Action<SourceLabel>> start)
    {
        HTTPRequest request = HTTPRequest.CreateRequest();
        SourceLabel result = null;
        start(request, r => result = r);
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        while (result == null && watch.Elapsed.TotalSeconds < 5)
        {
            Player.Frame();
            Thread.Sleep(10);
        }
        Assert.NotNull(result);
        Assert.True(request == null);
        return result;
    }

    // A local server recording "METHOD path X-Lobby body"; /missing answers 404, /slow answers late.
    private sealed class Listener : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public readonly string Url = "http://127.0.0.1:" + Support.FreePort() + "/";
        public readonly List<string> Seen = new List<string>();

        public Listener()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    string path = context.Request.Url.AbsolutePath;
                    Seen.Add(context.Request.HttpMethod + " " + path + " " + context.Request.Headers["X-Lobby"] + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
                    if (path == "/slow")
                    {
                        await Task.Delay(2000);
                    }
                    context.Response.StatusCode = path == "/missing" ? 404 : 200;
                    byte[] bytes = Encoding.UTF8.GetBytes("answer");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
