/*
 * Saves a UserInfo to Unity PlayerPrefs as one JSON string under one key, and reads it back.
 * StoreUserInfo writes each field, adds the OpenGamesIds array only when that list has items, then
 * saves to disk. LoadUserInfoTrimmed parses the string and copies only the keys it finds onto a
 * new UserInfo, so any missing key keeps UserInfo's default value.
 */
using System;
using System.Collections.Generic;

public class PreferencesStore
{
  /// <summary>
  /// Both methods use this one key, so changing it leaves earlier saved data unread.
  /// </summary>
  private static string PlayerPrefsGameInfo = "user_info";

  public static void StoreUserInfo(UserInfo userInfo)
  {
    SimpleJSON.JSONNode jSONNode1 = SimpleJSON.JSONNode.Obj();
    jSONNode1.AddKeyValuePair("InstallDate", userInfo.InstallDate);
    jSONNode1.AddKeyValuePair("Coins", userInfo.Coins);
    jSONNode1.AddKeyValuePair("CountLoginDemo", userInfo.CountLoginDemo);
    jSONNode1.AddKeyValuePair("CountLoginCasino", userInfo.CountLoginCasino);
    jSONNode1.AddKeyValuePair("CountLoginThisDay", userInfo.CountLoginThisDay);
    jSONNode1.AddKeyValuePair("CurrentDayOfYear", userInfo.CurrentDayOfYear);
    jSONNode1.AddKeyValuePair("RegisterURL", userInfo.RegisterURL);
    // An empty list writes no key, so on load OpenGamesIds keeps whatever a new UserInfo holds.
    if (userInfo.OpenGamesIds.Count > 0)
    {
      SimpleJSON.JSONNode jSONNode2 = SimpleJSON.JSONNode.Array();
      userInfo.OpenGamesIds.ForEach((Action<int>) (item => jSONNode2.Add((SimpleJSON.JSONNode) item)));
      jSONNode1.AddKeyValuePair("OpenGamesIds", jSONNode2);
    }
    UnityEngine.Debug.LogError((object) jSONNode1.ToString());
    UnityEngine.PlayerPrefs.SetString(PreferencesStore.PlayerPrefsGameInfo, jSONNode1.ToString());
    // Saves to disk now rather than waiting for the application to quit.
    UnityEngine.PlayerPrefs.Save();
  }

  public static UserInfo LoadUserInfoTrimmed()
  {
    // With nothing stored, the code falls through to a fresh default UserInfo.
    if (UnityEngine.PlayerPrefs.HasKey(PreferencesStore.PlayerPrefsGameInfo))
    {
      SimpleJSON.JSONNode jsonNode = SimpleJSON.JSONNode.Parse(UnityEngine.PlayerPrefs.GetString(PreferencesStore.PlayerPrefsGameInfo));
      UserInfo userInfo = new UserInfo();
      if (jsonNode.HasKey("InstallDate"))
        userInfo.InstallDate = jsonNode["InstallDate"];
      if (jsonNode.HasKey("Coins"))
        userInfo.Coins = jsonNode["Coins"].AsInt;
      if (jsonNode.HasKey("CountLoginDemo"))
        userInfo.CountLoginDemo = jsonNode["CountLoginDemo"].AsInt;
      if (jsonNode.HasKey("CountLoginCasino"))
        userInfo.CountLoginCasino = jsonNode["CountLoginCasino"].AsInt;
      if (jsonNode.HasKey("CountLoginThisDay"))
        userInfo.CountLoginThisDay = jsonNode["CountLoginThisDay"].AsInt;
      if (jsonNode.HasKey("CurrentDayOfYear"))
        userInfo.CurrentDayOfYear = jsonNode["CurrentDayOfYear"].AsInt;
      if (jsonNode.HasKey("RegisterURL"))
        userInfo.RegisterURL = jsonNode["RegisterURL"];
      if (jsonNode.HasKey("OpenGamesIds"))
      {
        List<int> list = new List<int>();
        // Each array element is read with AsInt, so a saved [3,7] loads as a list holding 3 and 7.
        jsonNode["OpenGamesIds"].Childs.ForEach((Action<SimpleJSON.JSONNode>) (item => list.Add(item.AsInt)));
        userInfo.OpenGamesIds = list;
      }
      return userInfo;
    }
    return new UserInfo();
  }
}
