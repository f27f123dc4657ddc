using UnityEngine;

public static class LocationExtensions {
    /// <summary>
    /// Converts a ValueHolder to an android.location.Location with its latitude and longitude set.
    /// </summary>
    public static AndroidJavaObject CreateAndroidLocation(this ValueHolder holder) {
        AndroidJavaObject androidLocation = new AndroidJavaObject("android.location.Location", string.Empty);
        // Primary is latitude and Secondary is longitude; keep this pairing.
        androidLocation.Call("setLatitude", holder.Primary);
        androidLocation.Call("setLongitude", holder.Secondary);
        // The caller owns the returned object and should dispose it to release the Java reference.
        return androidLocation;
    }
}
