/*
 * Spawns a prefab instance that draws a single "<" button with Unity's immediate-mode GUI at a
 * rect set by the caller; nothing draws until Show, a click runs the Init callback, and Hide
 * destroys the whole object.
 */
using System;
using UnityEngine;

public class WebUI : MonoBehaviour
{
    public Action clickView;

    private Rect rect;

    private bool open;

    [SerializeField]
    private GUIStyle guiStyle = new GUIStyle();

	public static WebUI CreateUI()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("prefabs/" + PrefabNames.WebUIPrefab));
		return gameObject.GetComponent<WebUI>();
	}

	public void UpdateRect(Rect rect, TextAnchor textAnchor)
	{
		this.guiStyle.alignment = textAnchor;
		this.rect = rect;
	}

	public void Init(Action action)
	{
		this.guiStyle.normal.textColor = Color.white;
		this.clickView = action;
	}

	public void Show()
	{
		this.open = true;
	}

	public void Hide()
	{
		this.open = false;
		// Destroying the GameObject ends the instance, so a hidden UI cannot be shown again;
		// another comes from CreateUI.
		UnityEngine.Object.Destroy(this.gameObject);
	}

	private void OnGUI()
	{
		if (!this.open)
		{
			return;
		}
		// GUI.Button returns true only for the frame a click completes, so the callback runs once
		// per click.
		if (GUI.Button(this.rect, "<", this.guiStyle) && this.clickView != null)
		{
			this.clickView();
		}
    }
}
