/*
 * Shows a loading screen whose progress image and percentage label fill from frame time over ten
 * seconds, after which it unsubscribes and hides itself. A null or demo config load, or a
 * validation success, triggers a 0.4-second fast finish instead; shared flags let only one
 * coroutine do the hiding.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoaderView : MonoBehaviour
{
    [SerializeField]
    private Text tf_loader;
    [SerializeField]
    private Image img_progress;
    
    float progres;
    bool isLoad;
    bool isFastClose;
    

    void Awake()
    {
        AddListeners();
        StartCoroutine(TimeAwake());
    }

    void AddListeners()
    {
        EventBus.AddSubscriber09(EventBus.LoadMainConfigEvent, OpenDialog);
        EventBus.AddSubscriber09(EventBus.ValidationSucceededEvent, FastClose);
    }

    void RemoveListeners()
    {
        EventBus.RemoveSubscriber10(EventBus.LoadMainConfigEvent, OpenDialog);
        EventBus.RemoveSubscriber10(EventBus.ValidationSucceededEvent, FastClose);
    }

    private void OpenDialog(object data)
    {
        if (data == null)
        {
            FastClose(null);
            return;
        }
        Config config = data as Config;
        if (config != null && config.isDemo) FastClose(null);
    }
	
    public void FastClose(object aData = null)
    {
        // A second event during the 0.4 seconds of FastEndAnim starts no other one.
        if (isLoad || isFastClose)
        {
            return;
        }
        isFastClose = true;
        StartCoroutine(FastEndAnim());
    }
	
    IEnumerator TimeAwake()
    {
        float fill = 0f;
        // Setting isFastClose ends this loop early and leaves the hiding to FastEndAnim.
        while (progres < 10f && !isFastClose)
        {
            progres += Time.deltaTime;
            fill = progres / 10f;
            img_progress.fillAmount = fill;
            // At progres 2.5, fill is 0.25 and the label reads Loading 25%.
            tf_loader.text = "Loading " + (int)(fill * 100f) + "%";
            yield return null;
        }

        if (!isFastClose)
        {
            // isLoad makes any later FastClose call return at once.
            isLoad = true;
            RemoveListeners();
            this.gameObject.SetActive(false);
        }
    }

    IEnumerator FastEndAnim()
    {
        float fill = 0f;
        // The fill is progres over total: at progres 5, total is 5.4, so the fill starts near 0.93
        // and reaches 1 after 0.4 seconds.
        float total = progres + 0.4f;
        while (progres < total)
        {
            progres += Time.deltaTime;
            fill = progres / total;
            img_progress.fillAmount = fill;
            tf_loader.text = "Loading " + (int)(fill * 100f) + "%";
            yield return null;
        }

        isLoad = true;
        RemoveListeners();
        this.gameObject.SetActive(false);
    }
}
