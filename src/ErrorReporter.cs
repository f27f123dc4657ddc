using UnityEngine;

public class ErrorReporter
{
    private const string ReferrerKey = "FIELD_REFER";
    private static AndroidJavaObject referrerReceiver;

    public static string ReferrerValue
    {
        get { return PlayerPrefs.GetString("FIELD_REFER", "empty"); }
    }

    public static void SaveReferrerInit()
    {
        Debug.LogError("[ReferrerUtils] Initialization");

        // The receiver is created once and reused by later calls.
        if (referrerReceiver == null)
            referrerReceiver = new AndroidJavaObject("com.refermanager.InstallReferrerReceiver");

        var referrer = referrerReceiver.CallStatic<string>("GetRefer");

        // An "empty" result is not stored, so an earlier saved referrer is kept.
        if (referrer != "empty")
            PlayerPrefs.SetString("FIELD_REFER", referrer);
    }
}
