using System;

/// <summary>
/// Requests the game config and tells listeners once a real (non-demo) config is in place; a demo
/// config keeps the lobby.
/// </summary>
public class NetworkManagerBase
{
    public event Action OnConfigLoaded;

    public int PendingRequestCount { get; private set; }

    public bool IsConfigLoaded
    {
        get
        {
            Config config = AppSettings.CurrentConfig;
            return config != null && !config.isDemo;
        }
    }

    public void Initialization()
    {
        PendingRequestCount++;
        HTTPRequest.CreateRequest().Get(string.Format(AppSettings.BaseUrlFormat, AppSettings.GameConfigValue), OnConfigResponse);
    }

    public void CheckConnection(Action action)
    {
        if (IsConfigLoaded)
        {
            action();
            return;
        }
        OnConfigLoaded += action;
        Initialization();
    }

    private void OnConfigResponse(SourceLabel response)
    {
        PendingRequestCount--;
        CallbackRouter.ApplyGameConfig(response);
        if (IsConfigLoaded)
        {
            Action handler = OnConfigLoaded;
            OnConfigLoaded = null;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
