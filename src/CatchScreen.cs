using UnityEngine;

public static class CatchScreen
{
    /// <summary>
    /// Copies the part of the screen inside rect into a new texture of the rect's size.
    /// </summary>
    public static Texture2D CaptureScreenshot(Rect rect)
    {
        Texture2D snap = new Texture2D((int)rect.width, (int)rect.height);
        snap.ReadPixels(rect, 0, 0);
        snap.Apply();
        return snap;
    }
}
