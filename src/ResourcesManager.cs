using UnityEngine;

/// <summary>
/// Loads the icon atlas once, from the path returned by ResourceConfig.GamesAtlasPath(), before
/// the first use of this class.
/// </summary>
public class ResourcesManager
{
	private static Sprite[] iconsAtlas;

	static ResourcesManager()
	{
		iconsAtlas = Resources.LoadAll<Sprite>(ResourceConfig.GamesAtlasPath());
	}

	public static Sprite GetIcon(string name)
	{
		if (iconsAtlas == null)
		{
			Debug.LogError((object)"[ResourcesManager] Icon Atlas not found");
			return null;
		}
		Sprite[] array = iconsAtlas;
		// Linear search by sprite name; the first match wins when names repeat.
		foreach (Sprite obj in array)
		{
			if (((Object)obj).name == name)
			{
				return obj;
			}
		}
		Debug.LogError((object)("[ResourcesManager] Ico not found " + name));
		return null;
	}
}
