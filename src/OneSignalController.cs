/*
 * A persistent Unity component that initialises OneSignal push notifications on Awake and records
 * the device's player id when the callback delivers it. It sets IsReady once that id arrives or
 * about ten seconds of frames pass. An opened notification carrying a "url" entry passes that
 * value to AppSettings.LastMessage. All state is static, so every instance shares it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class OneSignalController : MonoBehaviour
{
    static string lastNotification = null;

    static bool registered = false;
    static string playerId = string.Empty;
    static bool isReady = false;

    public static string PlayerId { get { return playerId; } }

    public static bool IsReady { get { return isReady; } }


    void Awake()
    {
        lastNotification = null;
        Registration();
        
        StartCoroutine(WaitForPlayerId());

        DontDestroyOnLoad(this);
    }

    public static void Registration()
    {
        OneSignal.Init(IdsSetting.Instance.OneSignalKey, IdsSetting.Instance.OneSignalProject, HandleNotificationOpened, false);
        OneSignal.GetIdsAvailable(GetId);
        OneSignal.RegisterForPushNotifications();
        OneSignal.EnableInAppAlertNotification(true);
        registered = true;
    }

    static void HandleNotificationOpened(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        lastNotification = "Notification opened with text: " + message;
        
        if (additionalData != null && additionalData.ContainsKey("url"))
        {
            AppSettings.LastMessage = additionalData["url"].ToString();
        }
    }

    static void GetId(string id, string error)
    {
        Debug.LogError("[OneSignalController] _playerId is " + id);
        // The error argument is ignored, and the id is stored as given.
        playerId = id;
    }

    IEnumerator WaitForPlayerId()
    {
        float _checkTimer = 0f;
        // IsReady becomes true either when an id has been stored or after 10 seconds, so callers
        // must still check PlayerId for emptiness.
        while (_checkTimer < 10f && playerId == string.Empty)
        {
            _checkTimer += Time.deltaTime;
            yield return null;
        }
        
        isReady = true;

        yield return null;
    }

    public static void SendTag(string key, string value)
    {
        OneSignal.SendTag(key, value);
    }
}
