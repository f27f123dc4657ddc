/*
 * Keeps one persistent instance that starts networking, payments and analytics once the internet
 * checker is ready, and opens a web view when the main config arrives. Screen orientation is
 * worked out from width against height, checked every frame and published on the event bus, and
 * scene changes are published the same way. User info is loaded lazily and saved on pause and
 * quit. Resuming the app re-checks the connection and reopens the web view, but only after
 * Initialization has run.
 */
using System.Collections;
using UnityEngine;

public class GameCore : MonoBehaviour
{
    [SerializeField]
    private GameController gameController;
    private UserInfo userInfo;
    private bool isTest;
    private Vector2 prewDiviceOrentation;
    private Orientation deviceOrentationEvent;

    private static GameCore instance;
    /// <summary>
    /// Static, so the scene is shared by all instances and starts as Lobby.
    /// </summary>
    private static SceneKind state = SceneKind.Lobby;

    private NetworkManagerBase managers = new NetworkManagerBase();
    private WebViewHost webViewHost = new WebViewHost();

    public UserInfo UserInfoProperty
    {
        get
        {
            // Loaded and bound to the wallet only on first access; later calls return the cached
            // object, so pause and quit save this same instance.
            if (userInfo == null)
            {
                userInfo = PreferencesStore.LoadUserInfoTrimmed();
                UserRepository.BindWallet(userInfo);
            }
            return userInfo;
        }
    }

    public WebViewHost WebViewProperty
    {
        get
        {
            return webViewHost;
        }
    }

    public static GameCore Instance2
    {
        get
        {
            return instance;
        }
    }

    public static SceneKind CurrentScene
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
            // Publishes on every set, even when the value has not changed.
            EventBus.Publish04(EventBus.GameStateChangeEvent, state);
        }
    }

    public Orientation RenderOrientationProperty
    {
        get
        {
            return deviceOrentationEvent;
        }
    }

    private IEnumerator Start()
    {
        // The singleton check runs only after this wait; a later copy destroys its whole game
        // object.
        yield return new WaitForEndOfFrame();
        if (instance == null)
        {
            EventBus.AddSubscriber09(EventBus.LoadMainConfigEvent, new EventBus.EventCallback(OnMainConfigLoaded));
            instance = this;

            ApplyDeviceOrentation();

            gameController.Initialization(deviceOrentationEvent);

            DontDestroyOnLoad(this);
            // If the checker is not ready yet, Initialization is deferred to its event rather than
            // skipped.
            if (!InternetChecker.IsInitialized)
                InternetChecker.Initialization += Initialization;
            else
                Initialization();
        }
        else
            Destroy(gameObject);
    }

    private void ApplyDeviceOrentation()
    {
        // A square screen counts as Portrait; for example 1920x1080 gives Landscape and 1080x1920
        // gives Portrait.
        deviceOrentationEvent = Screen.width > Screen.height ? Orientation.Landscape : Orientation.Portrait;
        prewDiviceOrentation = new Vector2(Screen.width, Screen.height);
        EventBus.Publish04(EventBus.OrientationChangeEvent, deviceOrentationEvent);
    }

    private void Initialization()
    {
        Debug.LogError("[GameCore] Initialization");

        // This flag is what lets OnApplicationPause reconnect on resume.
        isTest = true;

        SceneRouter.InitInstallFlag(null);
        managers.Initialization();
        AnalyticsTracker.InitSystemProperty();
        ErrorReporter.SaveReferrerInit();

        PaymentManager.Instance.Initialization();

        SceneRouter.SubscribeSessionHandlers();

        Analytics.Flurry.Instance.StartSession(IdsSetting.Instance.Flurry, IdsSetting.Instance.Flurry);
    }

    private void OnMainConfigLoaded(object a = null)
    {
        // When the config is loaded but requests are still pending, nothing opens from this call.
        if (managers.IsConfigLoaded)
        {
            if (managers.PendingRequestCount == 0)
            {
                OpenWebView();
            }
        }
        else
            managers.OnConfigLoaded += new System.Action(OpenWebView);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back closes the GAME slot only in Slots or Game, with internet and an open slot, and
            // returns to Lobby.
            if (CurrentScene == SceneKind.Slots || CurrentScene == SceneKind.Game)
            {
                if (InternetChecker.IsInternet() && WebViewProperty.HasSlot("GAME"))
                {
                    WebViewProperty.CloseSlot("GAME");
                    CurrentScene = SceneKind.Lobby;
                }
            }
        }

        // Fires on any size change, not only a width and height swap.
        if (Screen.width != prewDiviceOrentation.x || Screen.height != prewDiviceOrentation.y)
            ApplyDeviceOrentation();
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            PreferencesStore.StoreUserInfo(UserInfoProperty);
            PlayerPrefs.Save();
        }
        else
        {
            if(isTest)
                managers.CheckConnection(new System.Action(OpenWebView));
        }
    }

    private void OnApplicationQuit()
    {
        PreferencesStore.StoreUserInfo(UserInfoProperty);
        PlayerPrefs.Save();
    }

    private void OpenWebView()
    {
        StartCoroutine(OpenWebViewRoutine());
    }

    private IEnumerator OpenWebViewRoutine()
    {
        // Polls once per frame until the push service is ready, so the subId is available.
        while (!OneSignalController.IsReady)
            yield return null;

        // A stored push message wins and is cleared after opening, so it opens once.
        if (AppSettings.LastMessage != string.Empty)
        {
            WebViewProperty.OpenSlot("PUSH", string.Concat(AppSettings.LastMessage.Trim(), "&subId=", OneSignalController.PlayerId), null, null, false);
            AppSettings.LastMessage = string.Empty;
        }
        else
        {
            EventBus.Publish04(EventBus.ValidationSucceededEvent, null);
            // An empty RegisterURL falls back to the config redirect with the subId appended.
            string url = Instance2.UserInfoProperty.RegisterURL == string.Empty
                ? string.Concat(AppSettings.CurrentConfig.redirect, "&subId=", OneSignalController.PlayerId)
                : Instance2.UserInfoProperty.RegisterURL;
            WebViewProperty.OpenSlot("CASINO", url, new UniWebViewEdgeInsets(0, 0, 0, 0), new UniWebViewEdgeInsets(0, 0, 0, 0), true);
        }
    }
}
