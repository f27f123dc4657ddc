/// <summary>
/// Holds app-wide constants and shared static state: page URLs, a retry count, two layout tuples
/// and the single active Config. Each Apply*Config method stores its argument as the active Config.
/// For a demo config it then asks the web view on GameCore.Instance2 whether a named slot exists
/// and, if so, closes a slot. CurrentConfig and all the Read*Config methods return that same stored
/// value. The remaining accessors forward to IdsSetting.Instance or compute whole seconds since the
/// Unix epoch.
/// </summary>
public class AppSettings
{
	/// <summary>
	/// A composite format string: string.Format(BaseUrlFormat, "abc") yields the base address
	/// followed by "/abc".
	/// </summary>
	public const string BaseUrlFormat = "https://games.example/{0}";

	public const string StoppageUrl = "file:///android_asset/stoppage.html";

	public const string LockedUrl = "file:///android_asset/locked.html";

	public const int RetryLimit = 10;

	/// <summary>
	/// 24 × 60 × 60 = 86400.
	/// </summary>
	public static int SecondsPerDay = 86400;

	public static int BuildStamp = 1475140061;

	public static string LastMessage = string.Empty;

	/// <summary>
	/// Null until the first Apply*Config call, so every Read*Config method and CurrentConfig return
	/// null before then.
	/// </summary>
	private static global::Config activeConfig = null;

	/// <summary>
	/// The array mixes boxed ints with a Vector2, so readers must unbox each element by position
	/// with its exact type; a boxed int unboxes only as int.
	/// </summary>
	public static object[] SlotLayoutA = new object[] { 3, 130, 235, 230, -230, new global::UnityEngine.Vector2(220f, 200f) };

	public static object[] SlotLayoutB = new object[] { 2, 120, 270, 340, -170, new global::UnityEngine.Vector2(275f, 275f) };

	public static string GameConfigValue
	{
		get
		{
			return global::IdsSetting.Instance.GameConfig;
		}
	}

	public static global::Config CurrentConfig
	{
		get
		{
			return global::AppSettings.activeConfig;
		}
	}

	public static void ApplyDemoConfig(global::Config config)
	{
		// The config is stored before the demo check, so it becomes active even when no slot is
		// closed; a null config is stored first and then throws at config.isDemo.
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("OnSlotStateChangeTo "))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("false");
		}
	}

	public static string GetIdsTimestamp()
	{
		return global::IdsSetting.Instance.Flurry;
	}

	public static void ApplyCasinoConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("CASINO"))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("CASINO");
		}
	}

	public static void ApplyCreditsConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot(" "))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("setting credits = ");
		}
	}

	public static int UnixTimeSeconds()
	{
		// The cast truncates fractional seconds, so 12.9 elapsed seconds becomes 12.
		return (int)(global::System.DateTime.UtcNow - new global::System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static string GetIdsValue()
	{
		return global::IdsSetting.Instance.GameConfig;
	}

	public static global::Config ReadActiveConfig()
	{
		return global::AppSettings.activeConfig;
	}

	public static void ApplySpinConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("access"))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("OnSpinDone Callback");
		}
	}

	public static global::Config ReadStoredConfig()
	{
		return global::AppSettings.activeConfig;
	}

	public static void ApplyPopupConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("Popup"))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("GAMESTATE_CHANGE");
		}
	}

	public static void ApplyLocationConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("l"))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("setTrackLocationEnabled");
		}
	}

	public static string GetPrimaryIdsValue()
	{
		return global::IdsSetting.Instance.KeyConfig;
	}

	public static string GetSecondaryIdsValue()
	{
		return global::IdsSetting.Instance.KeyForData;
	}

	public static int ElapsedSinceOffset()
	{
		return (int)(global::System.DateTime.UtcNow - new global::System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static global::Config ReadCurrentConfig()
	{
		return global::AppSettings.activeConfig;
	}

	public static int ElapsedSinceBaseline()
	{
		return (int)(global::System.DateTime.UtcNow - new global::System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static global::Config ReadLoadedConfig()
	{
		return global::AppSettings.activeConfig;
	}

	public static void ApplyCustomConfig(global::Config config)
	{
		global::AppSettings.activeConfig = config;
		if (config.isDemo && global::GameCore.Instance2.WebViewProperty.HasSlot("\"INFINITY\""))
		{
			global::GameCore.Instance2.WebViewProperty.CloseSlot("Using custom method ");
		}
	}
}
