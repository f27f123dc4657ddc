using UnityEngine;
using Assets.InternetReachabilityVerifier;

public class IRVExample : MonoBehaviour
{
	public InternetReachabilityVerifier internetReachabilityVerifier;
	/// <summary>
	/// Set while DefaultByPlatform is selected, so OnGUI logs the method the verifier resolves to
	/// exactly once.
	/// </summary>
	private bool isFirstTime;
	// WWW object of the test fetch.
	private WWW _www = null;
	/// <summary>
	/// Index i holds the name of enum value i, so grid indices and enum integers are the same.
	/// </summary>
	private string[] selStrings;
	private int captivePortalDetectionID;
	private Vector2 StatusMessageScroll;
	private string logText = string.Empty;
	private string testURL = "http://www.google.com";

	// Appends a line to the on-screen log and the console.
	private void LogMessage(string txt)
	{
		logText += txt + "\n";
		Debug.Log(txt, this);
	}

	// Logs status changes of the verifier.
	private void netStatusChanged(InternetReachabilityVerifier.Status status)
	{
		LogMessage("Net status changed: " + status);
		if (status == InternetReachabilityVerifier.Status.Error)
		{
			string str = internetReachabilityVerifier.lastError;
			LogMessage("Error: " + str);
			// Adds a setup hint only when the error text mentions a missing crossdomain.xml.
			if (str.Contains("no crossdomain.xml"))
			{
				LogMessage("See http://docs.unity3d.com/Manual/SecuritySandbox.html - You should also check WWW Security Emulation Host URL of Unity Editor in Edit->Project Settings->Editor");
			}
		}
	}

	// Finds the verifier, subscribes to status changes and fills the method selection.
	void Start()
	{
		if (internetReachabilityVerifier == null)		
		{
			internetReachabilityVerifier = (InternetReachabilityVerifier)FindObjectOfType(typeof(InternetReachabilityVerifier));			
			if (internetReachabilityVerifier == null)
			{
				Debug.LogError("No Internet Reachability Verifier set up for the IRVExample and none can be found in the scene!", this);
				return;
			}
		}
		internetReachabilityVerifier.statusChangedDelegate += new InternetReachabilityVerifier.StatusChangedDelegate(netStatusChanged);
		LogMessage("IRVExample log:\n");
		LogMessage("Selected method: " + internetReachabilityVerifier.captivePortalDetectionMethod);
		if ((int)internetReachabilityVerifier.captivePortalDetectionMethod == (int)InternetReachabilityVerifier.CaptivePortalDetectionMethod.DefaultByPlatform)
		{
			isFirstTime = true;
		}
		captivePortalDetectionID = (int) internetReachabilityVerifier.captivePortalDetectionMethod;
		// Only the first eight enum values get a button; with two columns the grid has four rows.
		int numVCIDs = 8;
		selStrings = new string[numVCIDs];
		for (int i = 0; i < numVCIDs; ++i)
		{
			selStrings[i] = ((InternetReachabilityVerifier.CaptivePortalDetectionMethod)i).ToString();
		}
	}

	// Draws the demo GUI.
	void OnGUI()
	{
		if (internetReachabilityVerifier == null)
		{
			return;
		}
		// When the verifier replaces DefaultByPlatform with a concrete method, log it and clear
		// the flag so this runs once.
		if (isFirstTime && (int)internetReachabilityVerifier.captivePortalDetectionMethod != (int)InternetReachabilityVerifier.CaptivePortalDetectionMethod.DefaultByPlatform)
		{
			LogMessage("DefaultByPlatform selected, actual method: " + internetReachabilityVerifier.captivePortalDetectionMethod);
			isFirstTime = false;
		}
		GUI.color = new Color(0.9f, 0.95f, 1.0f);
		GUILayout.Label("Strobotnik InternetReachabilityVerifier for Unity");
		GUILayout.Label ("Selected method: (changes to actual method as needed)");
		// Read back every pass so the grid shows changes the verifier makes on its own.
		captivePortalDetectionID = (int) internetReachabilityVerifier.captivePortalDetectionMethod;
		// SelectionGrid returns the passed index unless the user clicked another cell, so a
		// difference means a new choice.
		int i = GUILayout.SelectionGrid (captivePortalDetectionID, selStrings, 2);
		if (captivePortalDetectionID != i) 
		{
			captivePortalDetectionID = i;
			internetReachabilityVerifier.captivePortalDetectionMethod = (InternetReachabilityVerifier.CaptivePortalDetectionMethod) captivePortalDetectionID;
			if (captivePortalDetectionID == (int)InternetReachabilityVerifier.CaptivePortalDetectionMethod.DefaultByPlatform)
			{
				// Choosing DefaultByPlatform again re-arms the one-time log of the resolved
				// method.
				isFirstTime = true;
			}
			else if (captivePortalDetectionID == (int)InternetReachabilityVerifier.CaptivePortalDetectionMethod.CustomMethod)
			{
				LogMessage("Using custom method " + (internetReachabilityVerifier.customMethodWithCacheBuster ? "with cache buster, base url:\n" : "without cache buster, url:\n") + internetReachabilityVerifier.customMethodURL);
			}
		}
		if (GUILayout.Button("Force reverification"))
		{
			// Writing PendingVerification into status is how this button asks for a new check.
			internetReachabilityVerifier.status = InternetReachabilityVerifier.Status.PendingVerification;
		}
		GUILayout.BeginHorizontal ();
		GUI.color = new Color(0.7f, 0.8f, 0.9f);
		GUILayout.Label ("Status: ");
		GUI.color = Color.white;
		GUILayout.Label ("" + internetReachabilityVerifier.status);
		GUILayout.EndHorizontal ();
		GUI.color = new Color(0.7f, 0.8f, 0.9f);
		GUILayout.Label ("Test WWW access:");
		bool isActive = (internetReachabilityVerifier.status == InternetReachabilityVerifier.Status.NetVerified);
		GUILayout.BeginHorizontal();
		// Fetch is greyed out unless the net is verified, and also while an earlier fetch is still
		// running.
		if (!isActive || (_www != null && !_www.isDone))
		{
			GUI.enabled = false;		// Fetch button is used as kind of state machine, this keeps the states straight where Fetch is only possible when the demo scene asks for the next step
		}
		if (GUILayout.Button("Fetch"))
		{
			_www = new WWW(testURL);
		}
		if (_www != null && !_www.isDone)
		{
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		testURL = GUILayout.TextField(testURL);
		GUI.enabled = true;
		GUILayout.EndHorizontal();		
		string progress = string.Empty;
		if (_www != null)
		{
			// The error is checked before isDone, so a failed fetch shows its error rather than
			// "done".
			if (_www.error != null && _www.error.Length > 0)
			{
				progress = "error:" + _www.error;
			}
			else if (_www.isDone)
			{
				progress = "done";
			}
			else
			{
				// Progress 0.456 becomes (int)45.6 = 45, shown as "progress:45%".
				progress = "progress:" + ((int)(_www.progress*100.0f)).ToString() + "%";
			}
		}
		GUILayout.Label(progress);
		GUI.color = Color.white;
		// The returned scroll position is stored and passed back on the next pass, so the view
		// keeps its place.
		StatusMessageScroll = GUILayout.BeginScrollView(StatusMessageScroll);
		GUILayout.Label(logText);
		GUILayout.EndScrollView();
	}
}
