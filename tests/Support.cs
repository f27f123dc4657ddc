// Test support: a copy of the resources per test run, child runs of the host, and a local config
// server standing in for the game's server.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Support
{
    public static string Root { get; private set; }

    // A closed port on this machine: the game's server is not there.
    public static string Offline { get; private set; }

    [ModuleInitializer]
    internal static void Init()
    {
        Root = Path.Combine(Path.GetTempPath(), "lobby-tests-" + Guid.NewGuid().ToString("N"));
        CopyFolder(Path.Combine(Application.dataPath, "Resources"), Path.Combine(Root, "src", "Resources"));
        Offline = "games.example=http://127.0.0.1:" + FreePort();
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(Root, "src"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", NewPrefs());
        Environment.SetEnvironmentVariable("WWW_HOST_MAP", Offline);
    }

    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string folder in Directory.GetDirectories(from))
        {
            CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
        }
    }

    // A new saved-data folder, optionally holding a saved profile and other saved ints.
    public static string NewPrefs(string userInfo = null, Dictionary<string, int> ints = null)
    {
        string folder = Path.Combine(Root, "prefs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Dictionary<string, string> strings = new Dictionary<string, string>();
        if (userInfo != null)
        {
            strings["user_info"] = userInfo;
        }
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), JsonSerializer.Serialize(new { Strings = strings, Ints = ints ?? new Dictionary<string, int>() }));
        return folder;
    }

    public static JsonElement SavedPrefs(string folder)
    {
        return JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json"))).RootElement;
    }

    // Starts the host on a scene in a child process, types the commands and returns what it printed.
    public static string Host(string scene, string prefs, string hostMap, params string[] commands)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" " + scene);
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.UseShellExecute = false;
        info.Environment["UNITY_PERSISTENT_DATA_PATH"] = prefs;
        info.Environment["WWW_HOST_MAP"] = hostMap;
        using (Process process = Process.Start(info))
        {
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            foreach (string command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.Close();
            if (!process.WaitForExit(120000))
            {
                process.Kill(true);
            }
            return output.Result;
        }
    }

    // The part of the output after the last "show" command.
    public static string LastShow(string output)
    {
        return output.Substring(output.LastIndexOf("> show", StringComparison.Ordinal));
    }

    public static string Config(bool isDemo, string redirect = "https://casino.example/lobby?src=app")
    {
        string json = "{\"game\": {\"configVersion\": 1, \"redirect\": \"" + redirect + "\", \"isDemo\": " + (isDemo ? "true" : "false") + "}}";
        return TripleDesCodec.EncryptText(json, IdsSetting.Instance.KeyConfig);
    }
}

// The game's server on this machine: answers the config file with Body and any other path with
// 200, which the internet check asks for; the first DownFor requests get 503, as if it were down.
public sealed class ConfigServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public ConfigServer(string body)
    {
        Body = body;
        int port = Support.FreePort();
        HostMap = "games.example=http://127.0.0.1:" + port;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public string Body { get; set; }
    public int DownFor { get; set; }
    public string HostMap { get; private set; }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            context.Response.StatusCode = DownFor-- > 0 ? 503 : 200;
            byte[] bytes = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith(IdsSetting.Instance.GameConfig) ? Body : "ok");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
