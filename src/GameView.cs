/*
 * Shows one game tile that is either locked or playable. While locked, a click asks the user
 * repository to charge the game's cost. On success the tile marks itself open, hides its lock
 * overlay and publishes the game id. Once open, a click switches to the slots scene and opens the
 * game's address in the web view. Initialization must run first, and DestroyGame removes the
 * listeners it added.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : MonoBehaviour, IPayCallback
{
    [SerializeField]
    private Button _buttonGame;
    public Button buttonGame
    {
        get { return _buttonGame; }
    }

    [SerializeField]
    private Image _icoGame;
    public Image icoGame
    {
        get { return _icoGame; }
    }

    [SerializeField]
    private Text _costField;
    public Text CostField
    {
        get { return _costField; }
        
    }

    [SerializeField]
    private GameObject _lockerInfo;

    private GameItem _infoGame;
    
    /// <summary>
    /// False means the game still has to be paid for; it becomes true after a successful payment or
    /// when the game item is not locked.
    /// </summary>
    private bool state = false;

    /// <summary>
    /// Index 0 is used for landscape and index 1 for any other orientation.
    /// </summary>
    private Vector2[] sizeLock = new Vector2[2] 
    { 
        new Vector3(0.8f, 0.8f, 1f), 
        new Vector3(1.24f, 1.24f, 1f) 
    };

    public void ClickButton()
    {
        if (!state)
        {
            // The repository calls SuccessPay or FailPay synchronously, or neither if it has not
            // been bound yet.
            UserRepository.TryPaySync(_infoGame.Cost, this);
        }
        else
        {
            GameCore.CurrentScene = SceneKind.Slots;
            GameCore.Instance2.WebViewProperty.OpenSlot("GAME", ResourceConfig.ReturnArgument36(_infoGame.UrlGame), null, null, false);
        }
    }

    #region IPayCallback
    public void SuccessPay()
    {
        state = true;
        _lockerInfo.SetActive(false);
        EventBus.Publish04(EventBus.OpenGamesEvent, _infoGame.Id);
    }

    public void FailPay()
    {
        Debug.LogError("Popup");
    }
    #endregion

    public void Initialization(GameItem info, Orientation stateScreen)
    {
        if (info == null)
        {
            Debug.LogError("game info is null");
            return;
        }
        _infoGame = info;
        _icoGame.sprite = ResourcesManager.GetIcon(info.NameIco);
        _buttonGame.onClick.AddListener(ClickButton);

        EventBus.AddSubscriber09(EventBus.OrientationChangeEvent, UpdateScale);
        _costField.text = info.Cost.ToString();

        if(!info.Locked)
        {
            _lockerInfo.SetActive(false);
            state = true;
        }
        UpdateScale(stateScreen);
    }

    public void UpdateScale(object data)
    {
        Orientation state = (Orientation)(int)data;
        _lockerInfo.GetComponent<RectTransform>().localScale = state == Orientation.Landscape ? sizeLock[0] : sizeLock[1];
    }

    public void DestroyGame()
    {
        EventBus.RemoveSubscriber10(EventBus.OrientationChangeEvent, UpdateScale);
        _buttonGame.onClick.RemoveListener(ClickButton);
        Destroy(this.gameObject);
    }
}
