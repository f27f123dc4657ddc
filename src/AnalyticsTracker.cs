using UnityEngine;

public class AnalyticsTracker
{
    private static AndroidJavaObject activity;
    private static AndroidJavaObject info;
    private static bool initialized;

    public static string GetMacAddress()
    {
        // Lazy setup means callers need no separate initialization step first.
        if (!initialized)
            InitSystemProperty();
        return info.Call<string>("GetMacAddress");
    }

    public static bool CheckInfo()
    {
        if (!initialized)
            InitSystemProperty();
        var result = info.Call<int>("GetInfo", activity);
        if (result == 1)
            return true;
        // Only 1 and 0 are expected; any other result is logged and reported as false.
        if (result == 0)
            return false;
        Debug.LogError("[jar] not found com.info.plugin.Info");
        return false;
    }

    /// <summary>
    /// Calling this directly again replaces both the cached activity and info objects.
    /// </summary>
    public static void InitSystemProperty()
    {
        Debug.LogError("[SystemProperty] Initialization");

        activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        info = new AndroidJavaObject("com.timecheck.Info");
        initialized = true;
    }

    public static void SendShortcutIcon(string url)
    {
        if (!initialized)
            InitSystemProperty();
        info.Call("ShortcutIcon", activity, url, IdsSetting.Instance.IconName);
    }
}
