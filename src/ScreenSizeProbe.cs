/*
 * Static properties that read Unity's current screen pixel size on each access.
 */
using UnityEngine;

public class ScreenSizeProbe
{
    public static int ViewportWidth {
        get {
            return Screen.width;
        }
    }
    public static int ViewportHeight {
        get {
            return Screen.height;
        }
    }
}
