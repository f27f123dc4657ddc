/*
 * Instantiates the 5ReelSlot2D prefab at start, disables its SlotSimpleGUI component, and hooks
 * the Spin button to spin its Slot.
 */
using UnityEngine;

using UnityEngine.UI;

public class PrefabUGIUSpin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		  {	 	GameObject prefabObj = (GameObject)Instantiate(Resources.Load("5ReelSlot2D"));
		 														prefabObj.GetComponent<SlotSimpleGUI>().enabled = false;
		Button buttonObj = GUIMgr.Instance.getButton("Spin"); 
		// The lambda captures prefabObj, so every click spins this same instance.
		buttonObj.onClick.AddListener(()=> {	 														Debug.Log("Spinning");
		 														prefabObj.GetComponent<Slot>().spin(true);
		});			}	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
