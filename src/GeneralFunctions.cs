using UnityEngine;

public class GeneralFunctions
{
    public static bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// The world point under a screen position, on the camera's near plane.
    /// </summary>
    public static Vector3 ScreenToWorld(Vector2 position, Camera camera)
    {
        return camera.ScreenToWorldPoint(new Vector3(position.x, position.y, camera.nearClipPlane));
    }
}
