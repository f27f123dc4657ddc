/*
 * Holds configuration strings, a URL list and two flags as a serialized Unity asset behind
 * read-only properties, reached through Instance, which loads the Resources asset named IdsSetting
 * once and caches it statically.
 */
using UnityEngine;
using System.Collections.Generic;

public class IdsSetting : ScriptableObject
{
    [SerializeField]
    private string _FlurryId = string.Empty;
    [SerializeField]
    private string _OneSignalKey = string.Empty;
    [SerializeField]
    private string _OneSignalProject = string.Empty;
    [SerializeField]
    private string _YandexMetrics = string.Empty;
    [SerializeField]
    private string _GameConfig = string.Empty;
    [SerializeField]
    private string _keyConfig = string.Empty;
    [SerializeField]
    private List<string> disableURLs = new List<string>();
    [SerializeField]
    private string _iconName = string.Empty;
    [SerializeField]
    private string _keyForData = string.Empty;
    [SerializeField]
    private bool isValidationURL;
    [SerializeField]
    private bool isIcoCreate;
    private const string APSettingsAssetName = "IdsSetting";
    private const string cbSettingsPath = "Resources";
    private const string cbSettingsAssetExtension = ".asset";

    /// <summary>
    /// Returns the serialized list itself, so edits through it change the cached data.
    /// </summary>
    public List<string> DisableURLs => disableURLs;

    /// <summary>
    /// Most string properties trim whitespace on each read, so inspector padding doesn't leak into
    /// ids.
    /// </summary>
    public string YandexMetrics => _YandexMetrics.Trim();

    public string OneSignalProject => _OneSignalProject.Trim();

    public bool IsIcoCreate => isIcoCreate;

    public string Flurry => _FlurryId.Trim();

    public string OneSignalKey => _OneSignalKey.Trim();

    public string GameConfig => _GameConfig.Trim();

    public string KeyConfig => _keyConfig.Trim();

    public string IconName => _iconName.Trim();

    public bool IsValidationURL => isValidationURL;

    /// <summary>
    /// Unlike the others, returned untrimmed.
    /// </summary>
    public string KeyForData => _keyForData;

    private static IdsSetting instance;

    public static IdsSetting Instance
    {
        get
        {
            if (instance == null)
            {
                // The as cast gives null when no asset is found or it has another type.
                instance = Resources.Load(APSettingsAssetName) as IdsSetting;
                // The fallback keeps default values, empty strings and false flags, and is cached
                // too.
                if (instance == null)
                {
                    // If not found, autocreate the asset object.
                    instance = CreateInstance<IdsSetting>();
                }
            }
            return instance;
        }
    }
}
