/*
 * Keeps an app id on a settings ScriptableObject that is loaded once and cached, and both the
 * setter and the getter read and write through that single cached instance.
 */
using UnityEngine;

public class FlurrySetting : ScriptableObject
{
  private const string APSettingsAssetName = "FlurrySetting";

  private const string cbSettingsPath = "Resources";

  private const string cbSettingsAssetExtension = ".asset";

  private const string appId = "app";

  private static FlurrySetting instance;

  [SerializeField]
  public string AppId = appId;

  private static FlurrySetting Instance
  {
    get
    {
      if (instance == null)
      {
        instance = Resources.Load(APSettingsAssetName) as FlurrySetting;
        if (instance == null)
        {
          // When no asset is found, a fresh in-memory instance starts with the default id.
          instance = ScriptableObject.CreateInstance<FlurrySetting>();
        }
      }

      return instance;
    }
  }

  public void SetInstanceValue(string appId)
  {
    if (!Instance.AppId.Equals(appId))
    {
      // Both methods go through the static instance, so this change is visible to any caller.
      Instance.AppId = appId;
    }
  }

  public static string GetInstanceAppIdOrDefault()
  {
    if (Instance.AppId.Equals(appId))
    {
      return appId;
    }

    return Instance.AppId;
  }
}
