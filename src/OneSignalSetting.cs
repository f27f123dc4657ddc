/*
 * Holds an app id and key pair as a Unity asset, read through a lazily loaded shared instance. All
 * static and instance accessors work on that shared instance rather than on the object they are
 * called on.
 */
using UnityEngine;

public class OneSignalSetting : ScriptableObject {
   private const string APSettingsAssetName = "OneSignalSetting";
   private const string cbSettingsPath = "Resources";
   private const string cbSettingsAssetExtension = ".asset";
   private const string appId = "app";
   private const string appKey = "key";

  [SerializeField]
  public string AppId = "app";
  [SerializeField]
  public string KeyId = "key";

   private static OneSignalSetting instance;

   public OneSignalSetting() {
   }

   /// <summary>
   /// Loads the asset named OneSignalSetting from Resources on first use; if none is found, an
   /// in-memory instance with default field values is created and cached, so later calls reuse it.
   /// </summary>
   private static OneSignalSetting Instance {
      get {
         if (instance == null) {
            instance = Resources.Load(APSettingsAssetName) as OneSignalSetting;
            if (instance == null) {
               instance = ScriptableObject.CreateInstance<OneSignalSetting>();
            }
         }

         return instance;
      }
   }

   private static void SetDirty() {
   }

   public static void ApplyInstanceSettings() {
      if (Instance.AppId.Equals(appId)) {
         Instance.SetInstanceAppId(appId);
      }
      if (Instance.KeyId.Equals(appKey)) {
         Instance.ApplyInstanceKeyId(appKey);
      }
   }

   /// <summary>
   /// Compares against the shared instance, not this object, and assigns and calls SetDirty only
   /// when the value differs.
   /// </summary>
   public void SetInstanceAppId(string appId) {
      if (!Instance.AppId.Equals(appId)) {
         Instance.AppId = appId;
         SetDirty();
      }
   }

   public void ApplyInstanceKeyId(string keyId) {
      if (!Instance.KeyId.Equals(keyId)) {
         Instance.KeyId = keyId;
         SetDirty();
      }
   }

   public static string GetInstanceAppIdOrDefault() {
      if (Instance.AppId.Equals("app")) {
         return "app";
      }
      return Instance.AppId;
   }

   /// <summary>
   /// Returns the shared instance's key, returning the literal "key" when the field still holds its
   /// default.
   /// </summary>
   public static string GetKeyIdOrAppKey() {
      if (Instance.KeyId.Equals("key")) {
         return "key";
      }
      return Instance.KeyId;
   }
}
