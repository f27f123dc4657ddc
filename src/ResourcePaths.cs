/// <summary>
/// Holds the resource locations as string constants: two icon atlases, a prefabs folder, JSON files
/// for games, bank items and the portrait and landscape lobby views, plus a preference key.
/// </summary>
public class ResourcePaths
{
	public const string IconsAtlasV1Path = "Icons/gamesAtlasV1";

	public const string IconsAtlasV2Path = "Icons/gamesAtlasV2";

	public const string PrefabsPath = "prefabs/";

	public const string GamesV1JsonPath = "Json/gamesV1";

	public const string GamesV2JsonPath = "Json/gamesV2";

	public const string BankItemsJsonPath = "Json/bankItems";

	public const string ViewLobbyPortraitJsonPath = "Json/ViewLobbyPortrait";

	public const string ViewLobbyLandscapeJsonPath = "Json/ViewLobbyLandscape";

	public static string WebViewPrefKey = "WebViewPref";
}
