using UnityEngine;

/// <summary>
/// Static pass-throughs that read Unity's Screen size on every access, with nothing cached.
/// </summary>
public class UniWebViewHelper {

    /// <summary>
    /// Gets the screen height in pixels.
    /// </summary>
    /// <value>The screen height.</value>
    public static int screenHeight {
        get {
            return Screen.height;
        }
    }

    /// <summary>
    /// Gets the screen width in pixels.
    /// </summary>
    /// <value>The screen width.</value>
    public static int screenWidth {
        get {
            return Screen.width;
        }
    }

}
