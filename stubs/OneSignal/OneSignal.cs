// Stand-in for the OneSignal push service: keeps the handler and tags, gives this install a lasting player id.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    public delegate void IdsAvailable(string playerId, string pushToken);

    private const string PlayerIdKey = "OneSignalStandIn.PlayerId";

    private static NotificationReceived notificationHandler;

    public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>();

    public static void Init(string appId, string googleProjectNumber, NotificationReceived handler, bool autoRegister)
    {
        notificationHandler = handler;
        Debug.Log("[OneSignal] init " + appId);
    }

    public static void GetIdsAvailable(IdsAvailable callback)
    {
        if (!PlayerPrefs.HasKey(PlayerIdKey))
        {
            PlayerPrefs.SetString(PlayerIdKey, Guid.NewGuid().ToString());
            PlayerPrefs.Save();
        }
        if (callback != null)
        {
            // The push token is always null in this stub; OneSignal passes one once the device has
            // registered.
            callback(PlayerPrefs.GetString(PlayerIdKey, string.Empty), null);
        }
    }

    public static void RegisterForPushNotifications()
    {
    }

    public static void EnableInAppAlertNotification(bool enable)
    {
    }

    public static void SendTag(string key, string value)
    {
        Tags[key] = value;
        Debug.Log("[OneSignal] tag " + key + "=" + value);
    }

    public static void OpenNotification(string message, Dictionary<string, object> additionalData)
    {
        Debug.Log("[OneSignal] notification opened: " + message);
        if (notificationHandler != null)
        {
            notificationHandler(message, additionalData, true);
        }
    }
}
