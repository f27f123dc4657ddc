/*
 * Keeps at most one SlotWebView per string key and returns the existing view when the same key is
 * opened again. The close methods only ask the stored view to close. The entry is removed later in
 * OnSlotClosed, when the view's Closed event fires.
 */
using System.Collections.Generic;
using SlotView;
using UnityEngine;

public class WebViewHost
{
    private Dictionary<string, SlotWebView> openViews = new Dictionary<string, SlotWebView>();

    public bool HasSlot(string key) => openViews.ContainsKey(key);

    public SlotWebView OpenSlot(string key, string url, UniWebViewEdgeInsets portraitInsets = null,
        UniWebViewEdgeInsets landscapeInsets = null, bool flag = false)
    {
        // On a repeat open, the url, insets and flag are ignored and the existing view is returned
        // unchanged.
        if (openViews.ContainsKey(key))
        {
            return openViews[key];
        }
        SlotWebView slotView = new SlotWebView(key);
        // This subscription is the only path that removes the key from the dictionary.
        slotView.Closed += OnSlotClosed;
        slotView.ShowPageOrStoppage(url, portraitInsets, landscapeInsets, flag);
        openViews.Add(key, slotView);
        return slotView;
    }

    public void CloseSlotWithNoInternet(string key)
    {
        if (!openViews.ContainsKey(key))
        {
            Debug.LogError(" failed. Value: " + key);
            return;
        }
        openViews[key].CloseWithNoInternet();
    }

    public void CloseSlot(string key)
    {
        if (!openViews.ContainsKey(key))
        {
            Debug.LogError("[WebViewManager] Manager not contain key :" + key);
            return;
        }
        openViews[key].Close();
    }

    private void OnSlotClosed(string key)
    {
        // The guard makes a repeated or unknown close event a no-op.
        if (openViews.ContainsKey(key))
        {
            openViews.Remove(key);
        }
    }

    public void CloseSlotWithInternetError(string key)
    {
        if (!openViews.ContainsKey(key))
        {
            Debug.LogError("Corrupt preference file for " + key);
            return;
        }
        openViews[key].CloseWithInternetError();
    }
}
