/*
 * Wraps one UniWebView, hosted on a generated cube, together with a WebUI bar that owns a strip at
 * the screen edge. The constructor sets default insets and builds the view. ShowPageOrStoppage
 * rebuilds it if Close has torn it down, then loads the given URL, or a local stoppage page when
 * there is no internet. Each load start records the URL, notifies listeners and the EventBus, and
 * may close the view on a disabled URL. Close reports the tag once, returns the scene to Lobby and
 * destroys the host object.
 */
using System;
using UnityEngine;

namespace SlotView
{
    public class SlotWebView
    {
        GameObject webViewObject;
        UniWebView webView;
        WebUI webUI;
        bool hideUI;
        UniWebViewEdgeInsets portraitInsets;
        UniWebViewEdgeInsets landscapeInsets;
        string currentUrl = string.Empty;
        /// <summary>
        /// Passed to Closed so listeners can tell which instance closed.
        /// </summary>
        string closeTag = string.Empty;
        public Action<string> UrlChanged;
        public Action<string> Closed;

        public SlotWebView(string tag) {
            closeTag = tag;
            // For example, a screen 1920 px high gives a top inset of 96 px, leaving room for the
            // bar that GetInsets sizes to the same 5 percent.
            portraitInsets = new UniWebViewEdgeInsets((int)(Screen.height * 0.05f), 0, 0, 0);
            landscapeInsets = new UniWebViewEdgeInsets(0, (int)(Screen.width * 0.05f), 0, 0);
            CreateWebView();
        }

        void CreateWebView()
        {

            // Reuses a live view. After Close sets webView to null, the next call builds a fresh
            // host object and WebUI.
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                webViewObject.transform.position = new Vector3(1000, 1000, 1000);

                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += OnLoadComplete;
                webUI = WebUI.CreateUI();
                // The bar's own close control runs this wrapper's Close.
                webUI.Init(Close);
                webView.OnWebViewShouldClose += OnShouldClose;
                webView.OnReceivedMessage += OnReceivedMessage;
                webView.OnReceivedKeyCode += OnReceivedKeyCode;
                webView.OnLoadBegin += OnLoadBegin;
                webView.InsetsForScreenOreitation += GetInsets;
            }
        }

        private void OnLoadBegin(UniWebView view, string url)
        {
            currentUrl = url;
            if (UrlChanged != null) UrlChanged(url);
            EventBus.Publish04(EventBus.ChangeUrlEvent, url);
            // The match is by substring, so any DisableURLs entry found anywhere in the URL closes
            // the view. The loop stops at the first hit because Close tears everything down.
            if (IdsSetting.Instance.IsValidationURL)
            {
                foreach (var disabledUrl in IdsSetting.Instance.DisableURLs)
                {
                    if (url.Contains(disabledUrl))
                    {
                        Close();
                        break;
                    }
                }
            }
        }

        private void OnLoadComplete(UniWebView view, bool success, string error)
        {
            // The view is shown only on success. A failure is just logged.
            if (success)
                view.Show();
            else
                Debug.Log("Something wrong in webview loading: " + error);
        }

        public void ShowPageOrStoppage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool hideWebUI = false)
        {
            // Kept in a field because Close also reads it to decide whether to hide webUI.
            hideUI = hideWebUI;
            if (portrait != null) portraitInsets = portrait;
            if (landscape != null) landscapeInsets = landscape;
            CreateWebView();
            if (InternetChecker.IsInternet())
                OpenUrl(url);
            else
            {
                OpenUrl("file:///android_asset/stoppage.html");
                GameCore.CurrentScene = SceneKind.NoInternet;
            }
        }

        public void CloseWithNoInternet()
        {
            OpenUrl(AppSettings.StoppageUrl);
            GameCore.CurrentScene = SceneKind.NoInternet;
        }

        public void CloseWithInternetError()
        {
            OpenUrl(AppSettings.LockedUrl);
        }

        private void OpenUrl(string url)
        {
            // The URL must be set before Load.
            webView.url = url;

            webView.Load();
            webView.HideToolBar(true);
            webView.Show();
            if (!hideUI) webUI.Show();
        }

        UniWebViewEdgeInsets GetInsets(UniWebView view, Orientation2 orientation)
        {
            if (orientation == Orientation2.Portrait)
            {
                // In portrait the bar spans the full width along the top. In landscape it spans
                // the full height along the left.
                webUI.UpdateRect(new Rect(0, 0, Screen.width, (int)(Screen.height * 0.05f)), TextAnchor.MiddleLeft);
                return portraitInsets;
            }
            else
            {
                webUI.UpdateRect(new Rect(0, 0, (int)(Screen.width * 0.05f), Screen.height), TextAnchor.MiddleCenter);
                return landscapeInsets;
            }
        }

        public void Close()
        {
            // Closed is cleared after firing, so it reports only once per subscription.
            if (Closed != null) { Closed(closeTag); Closed = null; }
            GameCore.CurrentScene = SceneKind.Lobby;
            if (!hideUI) webUI.Hide();
            webView.Hide();
            UrlChanged = null;
            UnityEngine.Object.Destroy(webViewObject);
            webView.OnLoadComplete -= OnLoadComplete;
            webView.OnWebViewShouldClose -= OnShouldClose;
            webView.OnReceivedMessage -= OnReceivedMessage;
            webView.OnLoadBegin -= OnLoadBegin;
            webView.InsetsForScreenOreitation -= GetInsets;
            // Nulling the reference makes the next CreateWebView build a new view.
            webView = null;
        }

        bool OnShouldClose(UniWebView view)
        {
            // Only closes when the request comes from the view this wrapper currently owns.
            if (view == webView)
            {
                Close();
                webView = null;
                return true;
            }
            return false;
        }

        void OnReceivedKeyCode(UniWebView view, int value)
        {
        }

        private void OnReceivedMessage(UniWebView view, WebMessage message)
        {
        }

        /// <summary>
        /// Holds the URL from the latest load start, or empty before any load.
        /// </summary>
        public string GetCurrentUrl() { return currentUrl; }
    }
}
