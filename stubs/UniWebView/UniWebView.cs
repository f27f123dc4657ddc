// Stand-in for the UniWebView native web view plugin: fetches nothing, only records what it would show.
using System.Globalization;
using UnityEngine;

public enum Orientation2
{
    Portrait,
    Landscape
}

public class WebMessage
{
}

public class UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
    {
        this.top = top;
        this.left = left;
        this.bottom = bottom;
        this.right = right;
    }

    public override string ToString()
    {
        return top + "," + left + "," + bottom + "," + right;
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadBeginDelegate(UniWebView view, string url);
    public delegate void LoadCompleteDelegate(UniWebView view, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView view);
    public delegate void ReceivedMessageDelegate(UniWebView view, WebMessage message);
    public delegate void ReceivedKeyCodeDelegate(UniWebView view, int keyCode);
    public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView view, Orientation2 orientation);

    public LoadBeginDelegate OnLoadBegin;
    public LoadCompleteDelegate OnLoadComplete;
    public WebViewShouldCloseDelegate OnWebViewShouldClose;
    public ReceivedMessageDelegate OnReceivedMessage;
    public ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

    public string url;

    private bool shown;
    private bool loading;
    private UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

    // A native view loads on its own: the load begins and completes on the next frame.
    public void Load()
    {
        Debug.Log("[UniWebView] load " + url);
        loading = true;
    }

    private void Update()
    {
        if (loading)
        {
            loading = false;
            OnLoadBegin?.Invoke(this, url);
            // Every load reports success with no error message here, whereas a real web view can
            // report a failed load.
            OnLoadComplete?.Invoke(this, true, null);
        }
    }

    public void Show()
    {
        Orientation2 orientation = Screen.width > Screen.height ? Orientation2.Landscape : Orientation2.Portrait;
        insets = InsetsForScreenOreitation?.Invoke(this, orientation) ?? new UniWebViewEdgeInsets(0, 0, 0, 0);
        shown = true;
        Debug.Log("[UniWebView] show " + url + " (insets " + insets + ")");
    }

    public void Hide()
    {
        shown = false;
        Debug.Log("[UniWebView] hide " + url);
    }

    public void HideToolBar(bool animate)
    {
    }

    internal override string StandInState()
    {
        return shown ? "web view shown: " + url + " (insets " + insets + ")" : "web view hidden: " + url;
    }
}

public class UniWebDemo : MonoBehaviour
{
    private string alert;

    public void ShowAlertInWebview(float seconds, bool firstHit)
    {
        alert = seconds.ToString("0.00", CultureInfo.InvariantCulture) + " seconds, first hit: " + firstHit;
        Debug.Log("[UniWebDemo] alert: " + alert);
    }

    internal override string StandInState()
    {
        return alert == null ? null : "alert: " + alert;
    }
}
