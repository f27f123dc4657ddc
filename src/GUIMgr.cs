using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// GUI Manager - data structure for hold the Game Objects in the Editor so it doesn't have to search for them.
// Will just store a Game Object and provide access to it using a key value.
// To get a Game Object you type: guiMgr.getUI("MyStuff");
// Assumptions - each screen will load this GUI mngr prefab. It will index the direct children
// of the Game object it is assigned to.

public class GUIMgr : MonoBehaviour
{
  private static GUIMgr guiMgrInstance;
  public Dictionary<string, GameObject> elements = new Dictionary<string, GameObject > ();
    
    // Use this for initialization
    void Awake()
    {
      cacheGui();
    }

    public void cacheGui ()
    {
        // Cleared first so that calling this again rebuilds the index instead of throwing on names
        // that are already stored.
        elements.Clear();
        // Only direct children are indexed. Deeper descendants are not reachable by key, and
        // objects added after this runs stay unseen until cacheGui is called again.
        foreach( Transform child in gameObject.transform)
        {
          // Dictionary.Add throws on a duplicate key, so two direct children with the same name
          // stop the indexing partway through.
          elements.Add (child.name, child.gameObject);
        }
        Debug.Log("GUI indexed " + elements.Count + " items.");
    }

    //########################################################################
    public GameObject getUI(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }


        return elements [key];
    }

    //#######################################   uis
    public Slider getSlider(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }
        // Returns null when the object exists but has no Slider. Callers cannot tell that case
        // apart from a missing key except by the log line.
        return elements [key].GetComponent<Slider> ();
    }

    public Button getButton(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }
        return elements [key].GetComponent<Button> ();
    }

    public Text getText(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }
        return elements[key].GetComponent<Text>();
    }

    public Image getImage(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }
        return elements[key].GetComponent<Image>();
    }

    public InputField getInputField(string key)
    {
        if (elements.ContainsKey(key) == false) {
            Debug.Log ("key not found = "+key);
            return null;
        }
        return elements[key].GetComponent<InputField>();
    }
// ##########################################
    public void deactivatePanel(string key)
    {
        GameObject gobj = getUI (key);
        if (gobj == null) {
            return;
        }
        // Needs a CanvasGroup on the panel, otherwise GetComponent returns null and this line
        // throws.
        gobj.GetComponent<CanvasGroup> ().interactable = false;
    }
    
    /// <summary>
    /// The scale parameter is not read in this body.
    /// </summary>
    public void activatePanel(string key, float scale = 1f)
    {
        GameObject gobj = getUI (key);
        if (gobj == null) {
            return;
        }
        gobj.SetActive(true);
        CanvasGroup group = gobj.GetComponent<CanvasGroup>();
        if (group != null) {
            group.interactable = true;
        }
        // Moving the panel to the last sibling draws it above the other children of the same
        // parent.
        gobj.transform.SetAsLastSibling();
    }

    void OnApplicationQuit()
    {
        // Cleared on quit so the property does not keep returning an object that is being torn
        // down.
        guiMgrInstance = null;
    }
    
    public static GUIMgr Instance
    {
        get
        {
            
            if (guiMgrInstance == null)
            {
                // The lookup runs only while the cached reference is null. With several GUIMgr
                // objects loaded, whichever one is found first becomes the shared instance.
                guiMgrInstance = FindObjectOfType(typeof(GUIMgr)) as GUIMgr;
            }
            
            return guiMgrInstance;
        }
    }
}
