/*
 * Sends the demo the seconds since Start whenever this object hits one named Target.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour
{
    public UniWebDemo webViewDemo;

	private float startTime;
	
    void Start()
    {
        startTime = Time.time;
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Target")
        {
            webViewDemo.ShowAlertInWebview((Time.time - startTime), firstHit);
            // Only the first Target hit passes true; later hits pass false.
            firstHit = false;
        }
    }
    private bool firstHit = true;
}
