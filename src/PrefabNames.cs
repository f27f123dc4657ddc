public class PrefabNames
{
    /// <summary>
    /// Loaded from Resources/prefabs/ by WebUI.CreateUI.
    /// </summary>
    public const string WebUIPrefab = "WebUI";
}
