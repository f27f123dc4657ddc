using UnityEngine;
using UnityEngine.UI;
using Assets.InternetReachabilityVerifier;

/// <summary>
/// RequireComponent makes Unity add the verifier alongside this script, so GetComponent in Start
/// finds one.
/// </summary>
[RequireComponent(typeof(InternetReachabilityVerifier))]
public class SkeletonIRVExample : MonoBehaviour
{

	InternetReachabilityVerifier irv;

	void Start()
	{
		// Get the IRV.
		irv = GetComponent<InternetReachabilityVerifier>();
		// Register the callback.
		irv.statusChangedDelegate += netStatusChanged;
	}

	/// <summary>
	/// Called through the delegate registered in Start; it only logs the new status.
	/// </summary>
	void netStatusChanged(InternetReachabilityVerifier.Status status)
	{
		Debug.Log("InternetReachabilityVerifier.Status: " + status);
	}
}
