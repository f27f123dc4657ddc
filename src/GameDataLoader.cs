/*
 * Loads game data from JSON text assets under Resources into lists of GameItem, ItemViewParam and
 * PayItem, and parses a Config from a raw JSON string. Each loader reads one asset, passes its
 * text through PayloadDecoder.DecodeIfEncrypted, parses it with SimpleJSON, and builds one object
 * per child node in document order. The two vector helpers convert nested x/y/z objects for the
 * layout loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GameDataLoader {
    /// <summary>
    /// Reads only the "x" and "y" keys of the node, so any "z" key is ignored.
    /// </summary>
    private static Vector2 ParseVector2(SimpleJSON.JSONNode node) {
        return new Vector2(node["x"].AsFloat, node["y"].AsFloat);
    }
    private static Vector3 ParseVector3(SimpleJSON.JSONNode node) {
        return new Vector3(node["x"].AsFloat, node["y"].AsFloat, node["z"].AsFloat);
    }
    public static List<GameItem> LoadGameItemsThree() {
        List<GameItem> result = new List<GameItem>();
        // The asset path comes from ResourceConfig rather than a literal, unlike the other
        // loaders.
        TextAsset textAsset = (TextAsset) Resources.Load(ResourceConfig.GamesV2Path());
        SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(PayloadDecoder.DecodeIfEncrypted(textAsset.ToString()));
        foreach (SimpleJSON.JSONNode item in jsonNode.Children) {
            GameItem GameItemItem = new GameItem();
            // Numbers are read as floats and truncated toward zero by the int cast, so an Id of
            // 3.9 becomes 3.
            GameItemItem.Id = (int) item["Id"].AsFloat;
            GameItemItem.NameIco = item["NameIco"].Value;
            GameItemItem.UrlGame = item["UrlGame"].Value;
            GameItemItem.Locked = item["Locked"].AsBool;
            GameItemItem.Cost = (int) item["Cost"].AsFloat;
            result.Add(GameItemItem);
        }
        // This is the same list object as result, so sorting it reorders the list that is
        // returned.
        List<GameItem> listGameItem = result;
        // Orders null entries first, then by ascending Id; for example, Ids 5, 2, 9 become 2, 5,
        // 9.
        listGameItem.Sort((x, y) => {
            if (x == null && y == null) {
                return 0;
            }
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }
            return x.Id.CompareTo(y.Id);
        });
        return result;
    }
    public static List<ItemViewParam> LoadItemViewParamsFive(Orientation orientation) {
        List<ItemViewParam> result = new List<ItemViewParam>();
        // Landscape selects the landscape layout asset, and any other orientation falls back to
        // the portrait one.
        TextAsset textAsset = (TextAsset) Resources.Load(orientation == Orientation.Landscape ? "Json/ViewLobbyLandscape" : "Json/ViewLobbyPortrait");
        SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(PayloadDecoder.DecodeIfEncrypted(textAsset.ToString()));
        foreach (SimpleJSON.JSONNode item in jsonNode.Children) {
            ItemViewParam ItemViewParamItem = new ItemViewParam();
            ItemViewParamItem.Name = item["Name"].Value;
            ItemViewParamItem.size = ParseVector2(item["size"]);
            ItemViewParamItem.scale = ParseVector3(item["scale"]);
            ItemViewParamItem.position = ParseVector2(item["position"]);
            // When the key is absent, Expanded keeps the default from ItemViewParam's constructor.
            if (item.HasKey("Expanded"))
                ItemViewParamItem.Expanded = item["Expanded"].AsBool;
            result.Add(ItemViewParamItem);
        }
        return result;
    }
    public static List<PayItem> LoadPayItemsThree() {
        List<PayItem> result = new List<PayItem>();
        TextAsset textAsset = (TextAsset) Resources.Load("Json/bankItems");
        SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(PayloadDecoder.DecodeIfEncrypted(textAsset.ToString()));
        foreach (SimpleJSON.JSONNode item in jsonNode.Children) {
            PayItem PayItemItem = new PayItem();
            // Cost stays a float here, while Id and Value are truncated to int.
            PayItemItem.Cost = item["Cost"].AsFloat;
            PayItemItem.Id = (int) item["Id"].AsFloat;
            PayItemItem.PackName = item["PackName"].Value;
            PayItemItem.Value = (int) item["Value"].AsFloat;
            result.Add(PayItemItem);
        }
        return result;
    }
    public static Config ParseConfigEight(string jsonRaw) {
        // Unlike the loaders, this parses the string directly without calling PayloadDecoder.
        SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(jsonRaw);
        return new Config() {configVersion = (int) node["configVersion"].AsFloat, countValidations = (int) node["countValidations"].AsFloat, redirect = node["redirect"].Value, validationUrl = node["validationUrl"].Value, installSource = node["installSource"].Value, successUrl = node["successUrl"].Value, isDemo = node["isDemo"].AsBool, isValidation = node["isValidation"].AsBool, sourceModule = node["sourceModule"].AsBool};
    }
}
