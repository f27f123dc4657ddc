/*
 * Builds and maintains a lobby screen of game tiles inside a scroll panel, and lays it out again
 * when the device orientation changes. Initialization gathers child components and loads the game
 * list, then subscribes to orientation and scene events and runs one orientation pass directly.
 * Each orientation pass picks a slot layout, repositions named UI children, swaps the background
 * sprite, resizes the scroll content and places the tiles. Tiles are created once and reused by
 * index on later passes. The root is shown only while the scene is the lobby.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameController : MonoBehaviour
{
    private List<GameItem> games;
    private CoinsView coinsView;
    private RectTransform root;
    public GameObject PrefabGame;
    [SerializeField] private List<Sprite> backs;
    public RectTransform scrollPanel;
    private ScrollRect scrollRect;
    [SerializeField] private Material lockedMaterial;
    private ILayoutCalculator layout;
    /// <summary>
    /// Tiles created so far, in game order; index i holds the tile for games[i] and is reused on
    /// later layout passes.
    /// </summary>
    private List<RectTransform> gameRects = new List<RectTransform>();

    private void SetVisible(bool visible)
    {
        root.gameObject.SetActive(visible);
    }

    private void OnSceneChanged(object c)
    {
        // The payload is unboxed as an int, so it must be a boxed int or an int-backed enum value.
        var data = (SceneKind)(int)c;
        SetVisible(data == SceneKind.Lobby);
    }

    private void SetItemLayout(RectTransform c, int count)
    {
        c.anchoredPosition = layout.GetItemPosition(count);
        // Every tile gets the same size from the layout; only its position depends on the index.
        c.sizeDelta = layout.GetContentOffset();
    }

    private void ApplyItemViewParams(List<ItemViewParam> items)
    {
        foreach (var item in items)
        {

            var rect = root.FindChild(item.Name).GetComponent<RectTransform>();
            var size = item.size;
            var pos = item.position;

            // Expanded items stretch with their anchors: position gives the left and top insets,
            // and size gives the right and bottom insets.
            if (item.Expanded)
            {
                rect.offsetMin = new Vector2(pos.x , size.y);
                rect.offsetMax = new Vector2(-size.x, -pos.y );
            }
            else
            {
                rect.sizeDelta = size;
                rect.anchoredPosition = pos;
            }

            rect.localScale = item.scale;



        }
    }

    public void Initialization(Orientation c)
    {
        root = GetComponent<RectTransform>();
        coinsView = root.GetComponentInChildren<CoinsView>();
        scrollRect = root.GetComponentInChildren<ScrollRect>();
        games = GameDataLoader.LoadGameItemsThree();
        // With no games the method stops before creating the layout or subscribing, so this
        // controller receives no events.
        if (games.Count == 0)
        {
            Debug.LogError("[GameController] Not found games");
            return;
        }

        layout = new GridLayoutCalculator();
        coinsView.Initialization(GameCore.Instance2.UserInfoProperty.GetBalance());
        EventBus.AddSubscriber09(EventBus.OrientationChangeEvent, new EventBus.EventCallback(OnOrientationChanged));
        EventBus.AddSubscriber09(EventBus.GameStateChangeEvent, new EventBus.EventCallback(OnSceneChanged));
        OnOrientationChanged(c);
    }

    private void OnOrientationChanged(object c)
    {
        var data = (Orientation)(int)c;
        layout.SetSlotLayout(data == Orientation.Landscape ? AppSettings.SlotLayoutA : AppSettings.SlotLayoutB);
        ApplyItemViewParams(GameDataLoader.LoadItemViewParamsFive(data));
        root.FindChild("background/front").GetComponent<Image>().sprite = data == Orientation.Landscape ? backs[0] : backs[1];

        // The panel height comes from the layout's content bottom for the game count, negated,
        // so the scroll area fits every tile; it must follow SetSlotLayout so it uses the new
        // slot layout.
        scrollPanel.sizeDelta = new Vector2(scrollPanel.sizeDelta.x, (float)-layout.GetContentBottom(games.Count));
        PopulateGames(data);
    }

    private void PopulateGames(Orientation c)
    {
        for (int i = 0; i < games.Count; i++)
        {
            // Existing tiles are only moved; they are not re-initialized with the new orientation
            // or payment state.
            if (gameRects.Count > i)
            {
                SetItemLayout(gameRects[i], i);
            }
            else
            {
                var go = (GameObject)Instantiate(PrefabGame);
                var rect = go.GetComponent<RectTransform>();
                go.name = "Game_" + i;
                gameRects.Add(rect);
                rect.parent = scrollPanel;
                rect.localScale = new Vector3(1f, 1f, 1f);
                SetItemLayout(rect, i);
                go.GetComponent<GameView>().Initialization(games[i], c);
                if (GameCore.Instance2.UserInfoProperty.OpenGamesIds.Contains(games[i].Id))
                {
                    go.GetComponent<GameView>().SuccessPay();
                }
            }
        }

        // A vertical normalized position of 1 scrolls the list back to the top after the relayout.
        scrollRect.normalizedPosition = new Vector2(scrollRect.normalizedPosition.x, 1);
    }

    public void DestroyObject()
    {
        // Removes the two subscriptions added in Initialization, passing callbacks built from the
        // same handlers.
        EventBus.RemoveSubscriber10(EventBus.OrientationChangeEvent, new EventBus.EventCallback(OnOrientationChanged));
        EventBus.RemoveSubscriber10(EventBus.GameStateChangeEvent, new EventBus.EventCallback(OnSceneChanged));
    }
}
