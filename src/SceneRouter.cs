/*
 * Turns event-bus messages into analytics and stored user state. A loaded config counts demo or
 * real entries and entries per day, then reports them to Flurry, AppMetrica and OneSignal tags. A
 * change-URL message keeps or clears the stored register URL. Validation success may send a
 * shortcut-icon URL once. SubscribeSessionHandlers attaches these three handlers and
 * SubscribeLoginHandlers detaches them. InitInstallFlag should have written InstallDate before
 * OpenIcoUrlIfNeeded gets past its flag checks, because that method parses it as an integer.
 * One-time flags live in PlayerPrefs, so they persist across restarts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Analytics;

public class SceneRouter
{
    private static string ValidationStateTag = "validation_state"; //#### валидация
    private static string StartLobbyTag = "START_LOBBY";      //#### Каждое открытие фабрики для демо
    private static string StartGameTag = "START_GAME";       //#### Каждое открытие фабрики для реала
    private static string UniqueStartLobbyTag = "UNIC_START_LOBBY"; //#### Первое открытие фабрики для демо
    private static string UniqueStartGameTag = "Unic_START_GAME";  //#### Первое открытие фабрики для реала
    private static string EnterGameThisDayTag = "enter_game_this_day"; //#### Количество открытий в день
    private static string LobbyGameTag = "lobbi_game";       //#### Количество открытий фабрики
    private static string LobbyMainTag = "lobbi_main";        //#### Количество открытий бокса
    private static string CreateIcoKey = "create_ico";        //#### Создание
    private static int IcoDelaySeconds = 432000;                  // 5 дней

    public static void HandleAutoLoginMessage(object message)
    {
        // Only an empty RegisterURL is filled, so later autologin URLs are ignored until a logout
        // message clears it. A message containing both words is stored and then cleared in the
        // same call.
        string strRegUrl = message.ToString();
        if (strRegUrl.Contains("autologin") && GameCore.Instance2.UserInfoProperty.RegisterURL == string.Empty)
            GameCore.Instance2.UserInfoProperty.RegisterURL = strRegUrl;

        if (strRegUrl.Contains("logout") && GameCore.Instance2.UserInfoProperty.RegisterURL != string.Empty)
            GameCore.Instance2.UserInfoProperty.RegisterURL = string.Empty;
    }

    public static void TrackStateChange(int state)
    {
        // The same state goes to three services, and "install" holds the current Unix time, not
        // InstallDate. The two timestamps come from separate calls and can differ by a second.
        Dictionary<string, string> Params = new Dictionary<string, string>();
        Params.Add("state", state.ToString());
        Params.Add("install", AppSettings.UnixTimeSeconds().ToString());

        MonoSingleton<Flurry>.Instance.LogEvent(ValidationStateTag, Params);

        Hashtable Parameters = new Hashtable();
        Parameters.Add("state", state.ToString());
        Parameters.Add("install", AppSettings.UnixTimeSeconds().ToString());
        
        AppMetrica.Instance.ReportEvent(ValidationStateTag, Parameters);

        OneSignalController.SendTag(ValidationStateTag, state.ToString());
    }

    public static void OnEnterGame(System.Object configObject = null)
    {
        // Any argument that is not a Config, null included, logs an error and returns before any
        // counter changes.
        Config currConfig = configObject as Config;
        if (currConfig == null)
        {
            Debug.LogError("[EventsManager] EnterGame config is null");
            return;
        }

        if (!currConfig.isDemo)
        {
            // Assigning the pre-incremented value back to the property raises the count by exactly
            // one.
            GameCore.Instance2.UserInfoProperty.CountLoginCasino = ++GameCore.Instance2.UserInfoProperty.CountLoginCasino;
            LogLoginEvent(StartGameTag, AppSettings.CurrentConfig.redirect, GameCore.Instance2.UserInfoProperty.CountLoginCasino);

            // Only the first real entry per install reaches the unique event, because
            // LogSocialOnceEvent stores a PlayerPrefs flag.
            LogSocialOnceEvent(UniqueStartGameTag, AppSettings.CurrentConfig.redirect);
        }
        else
        {
            GameCore.Instance2.UserInfoProperty.CountLoginDemo = ++GameCore.Instance2.UserInfoProperty.CountLoginDemo;
            LogLoginEvent(StartLobbyTag, "demo", GameCore.Instance2.UserInfoProperty.CountLoginDemo);

            LogSocialOnceEvent(UniqueStartLobbyTag, "demo");
        }

        // The counter is compared by day of year only. The first entry on a new day resets it to
        // 1, and later entries that day increment it.
        if (GameCore.Instance2.UserInfoProperty.CurrentDayOfYear != DateTime.Now.DayOfYear)
        {
            GameCore.Instance2.UserInfoProperty.CurrentDayOfYear = DateTime.Now.DayOfYear;
            GameCore.Instance2.UserInfoProperty.CountLoginThisDay = 1;
        }
        else
            GameCore.Instance2.UserInfoProperty.CountLoginThisDay = ++GameCore.Instance2.UserInfoProperty.CountLoginThisDay;

        // Both totals are sent on every entry, whichever branch ran, so the tags always carry the
        // latest demo and real counts.
        OneSignalController.SendTag(LobbyMainTag, GameCore.Instance2.UserInfoProperty.CountLoginDemo.ToString());
        OneSignalController.SendTag(LobbyGameTag, GameCore.Instance2.UserInfoProperty.CountLoginCasino.ToString());
        OneSignalController.SendTag(EnterGameThisDayTag, GameCore.Instance2.UserInfoProperty.CountLoginThisDay.ToString());
    }

    public static void SubscribeLoginHandlers()
    {
        EventBus.RemoveSubscriber10(EventBus.LoadMainConfigEvent, OnEnterGame);
        EventBus.RemoveSubscriber10(EventBus.ValidationSucceededEvent, OpenIcoUrlIfNeeded);
        EventBus.RemoveSubscriber10(EventBus.ChangeUrlEvent, HandleAutoLoginMessage);
    }

    //OPEN_FACTORY
    public static void LogLoginEvent(string tagevents, string sended, int count)
    {
        // "social" carries the redirect URL for real entries or "demo" for demo ones, and "count"
        // carries the running total passed in.
        Dictionary<string, string> Params = new Dictionary<string, string>();
        Params.Add("social", sended);
        Params.Add("count", count.ToString());
        Params.Add("install", AppSettings.UnixTimeSeconds().ToString());

        MonoSingleton<Flurry>.Instance.LogEvent(tagevents, Params);

        Hashtable Parameters = new Hashtable();
        Parameters.Add("social", sended);
        Parameters.Add("count", count.ToString());
        Parameters.Add("install", AppSettings.UnixTimeSeconds().ToString());

        AppMetrica.Instance.ReportEvent(tagevents, Parameters);
    }

    public static void LogSocialOnceEvent(string tagevents, string result)
    {
        // The tag doubles as the PlayerPrefs key, so each tag is reported at most once per
        // install. The flag is set before sending.
        if (PlayerPrefs.HasKey(tagevents))
            return;

        PlayerPrefs.SetInt(tagevents, 1);

        Dictionary<string, string> Params = new Dictionary<string, string>();
        Params.Add("social", result);
        Params.Add("install", AppSettings.UnixTimeSeconds().ToString());

        MonoSingleton<Flurry>.Instance.LogEvent(tagevents, Params);

        Hashtable Parameters = new Hashtable();
        Parameters.Add("social", result);
        Parameters.Add("install", AppSettings.UnixTimeSeconds().ToString());

        AppMetrica.Instance.ReportEvent(tagevents, Parameters);
    }

    public static void OpenIcoUrlIfNeeded(object message)
    {
        if (!IdsSetting.Instance.IsIcoCreate)
            return;

        // CreateIcoKey is set only after a send, so earlier validation events return here without
        // sending and retry until the delay has passed.
        if (PlayerPrefs.HasKey(CreateIcoKey))
            return;

        // InstallDate must be an integer string or int.Parse throws. For example, with an install
        // at 1,000,000 and now at 1,432,001, the difference 432,001 exceeds 432,000 and the URL is
        // sent, while exactly 432,000 is not.
        if (AppSettings.UnixTimeSeconds() - int.Parse(GameCore.Instance2.UserInfoProperty.InstallDate) > IcoDelaySeconds)
        {
            // A stored autologin URL takes priority; otherwise the config redirect is extended
            // with the OneSignal player id as subId.
            string RegisterUrl = (GameCore.Instance2.UserInfoProperty.RegisterURL == string.Empty) ? AppSettings.CurrentConfig.redirect 
                + "&subId=" + OneSignalController.PlayerId : GameCore.Instance2.UserInfoProperty.RegisterURL;

            AnalyticsTracker.SendShortcutIcon(RegisterUrl);
            PlayerPrefs.SetInt(CreateIcoKey, 1);
        }
    }

    public static void SubscribeSessionHandlers()
    {
        EventBus.AddSubscriber09(EventBus.LoadMainConfigEvent, OnEnterGame);
        EventBus.AddSubscriber09(EventBus.ValidationSucceededEvent, OpenIcoUrlIfNeeded);
        EventBus.AddSubscriber09(EventBus.ChangeUrlEvent, HandleAutoLoginMessage);
    }

    public static void InitInstallFlag(System.Object configObject = null)
    {
        // The first run sets the flag and records the install time, and later runs leave
        // InstallDate unchanged.
        if (PlayerPrefs.GetInt("install", 0) == 0)
        {
            PlayerPrefs.SetInt("install", 1);
            GameCore.Instance2.UserInfoProperty.InstallDate = AppSettings.UnixTimeSeconds().ToString();
        }
    }
}
