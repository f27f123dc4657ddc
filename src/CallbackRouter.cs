/*
 * Decodes a config response, applies its game config to the app settings and announces the result
 * on the event bus.
 */
using UnityEngine;

public class CallbackRouter
{
	public static void ApplyGameConfig(SourceLabel response)
	{
		Config config = null;
		if (response.Status == HttpStatusCode.OK) {
			string json = PayloadDecoder.DecodeConfigValue(response.Label);
			SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(json);
			if (!node.IsNull) {
				if (node.HasKey("game")) {
					config = GameDataLoader.ParseConfigEight(node["game"].ToString());
					// An existing config with the same demo flag is kept, and the early return
					// also skips the event below.
					if (AppSettings.CurrentConfig != null && AppSettings.CurrentConfig.isDemo == config.isDemo) {
						Debug.LogError("[Config] Now we have valid config");
						return;
					}
					AppSettings.ApplyCasinoConfig(config);
				} else {
					Debug.LogError("[init] game not found");
				}
			} else {
				Debug.LogError("[init] config is null");
			}
		} else {
			Debug.LogError("[init] status " + response.Status);
		}
		// Config is still null on each failure path above, so listeners then receive null.
		EventBus.Publish04(EventBus.LoadMainConfigEvent, config);
	}
}
