using System;
using UnityEngine;
using Assets.InternetReachabilityVerifier;

/// <summary>
/// Reports once, through Initialization, when the verifier first settles on NetVerified or
/// Error; IsInternet follows the verifier's status after that.
/// </summary>
[RequireComponent(typeof(InternetReachabilityVerifier))]
public class InternetChecker : MonoBehaviour
{
    private static InternetReachabilityVerifier verifier;
    private static bool isInitialized;

    /// <summary>
    /// Subscribers added after initialization are never called; check IsInitialized first.
    /// </summary>
    public static event Action Initialization;

    public static bool IsInitialized
    {
        get
        {
            return isInitialized;
        }
    }

    public static bool IsInternet()
    {
        return verifier != null && verifier.status == InternetReachabilityVerifier.Status.NetVerified;
    }

    private void Awake()
    {
        verifier = GetComponent<InternetReachabilityVerifier>();
        verifier.statusChangedDelegate += OnStatusChanged;
        // Checks the current status at once, in case it settled before this subscription.
        OnStatusChanged(verifier.status);
    }

    private void OnStatusChanged(InternetReachabilityVerifier.Status status)
    {
        if (isInitialized)
        {
            return;
        }
        if (status == InternetReachabilityVerifier.Status.NetVerified || status == InternetReachabilityVerifier.Status.Error)
        {
            isInitialized = true;
            Action handler = Initialization;
            // Cleared before calling so each handler runs once; ones added later never run.
            Initialization = null;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
