// Stand-in for the Strobotnik InternetReachabilityVerifier: checks the net by fetching a known URL with WWW.
using System;
using System.Collections;
using UnityEngine;

namespace Assets.InternetReachabilityVerifier
{
    public class InternetReachabilityVerifier : MonoBehaviour
    {
        public enum Status
        {
            Offline,
            PendingVerification,
            Error,
            Mismatch,
            NetVerified
        }

        public enum CaptivePortalDetectionMethod
        {
            DefaultByPlatform,
            Google204,
            GoogleBlank,
            MicrosoftNCSI,
            MicrosoftConnectTest,
            Apple,
            Ubuntu,
            CustomMethod
        }

        public delegate void StatusChangedDelegate(Status status);

        private const float ErrorRetrySeconds = 5f;

        private static readonly string[] MethodUrls =
        {
            "http://clients3.google.com/generate_204",
            "http://www.google.com/blank.html",
            "http://www.msftncsi.com/ncsi.txt",
            "http://www.msftconnecttest.com/connecttest.txt",
            "http://captive.apple.com/hotspot-detect.html",
            "http://connectivity-check.ubuntu.com/"
        };

        public StatusChangedDelegate statusChangedDelegate;
        public CaptivePortalDetectionMethod captivePortalDetectionMethod = CaptivePortalDetectionMethod.DefaultByPlatform;
        public string customMethodURL = string.Empty;
        public bool customMethodWithCacheBuster = true;
        public string lastError = string.Empty;

        private Status currentStatus = Status.Offline;
        private int checkNumber;

        public Status status
        {
            get { return currentStatus; }
            set
            {
                checkNumber++;
                if (currentStatus != value)
                {
                    currentStatus = value;
                    if (statusChangedDelegate != null)
                    {
                        statusChangedDelegate(value);
                    }
                }
                if (value == Status.PendingVerification)
                {
                    StartCoroutine(Verify(checkNumber));
                }
            }
        }

        void Start()
        {
            status = Status.PendingVerification;
        }

        private IEnumerator Verify(int check)
        {
            if (captivePortalDetectionMethod == CaptivePortalDetectionMethod.DefaultByPlatform)
            {
                captivePortalDetectionMethod = CaptivePortalDetectionMethod.Google204;
            }
            string url;
            if (captivePortalDetectionMethod == CaptivePortalDetectionMethod.CustomMethod)
            {
                url = customMethodURL;
                if (customMethodWithCacheBuster)
                {
                    url += (url.Contains("?") ? "&" : "?") + "cachebuster=" + DateTime.UtcNow.Ticks;
                }
            }
            else
            {
                url = MethodUrls[(int)captivePortalDetectionMethod - 1];
            }
            WWW www = new WWW(url);
            while (!www.isDone)
            {
                yield return null;
            }
            if (check != checkNumber)
            {
                yield break;
            }
            // Any answer without an error counts as verified and Mismatch is never set in this
            // stub; the real verifier also checks the answer's content against what the method
            // expects.
            if (string.IsNullOrEmpty(www.error))
            {
                status = Status.NetVerified;
                yield break;
            }
            lastError = www.error;
            status = Status.Error;
            check = checkNumber;
            float retryAt = Time.time + ErrorRetrySeconds;
            while (Time.time < retryAt)
            {
                yield return null;
            }
            if (check == checkNumber)
            {
                status = Status.PendingVerification;
            }
        }
    }
}
