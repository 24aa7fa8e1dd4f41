using UnityEngine ;


//Persistent Camera Manager
public class CameraManagerGlobal : Singleton<CameraManagerGlobal> {

   /// <summary>
   /// Static so any script can reach the cameras without a reference to this persistent object.
   /// </summary>
   public static Camera guiCamera;
   public static Camera popupCamera;
   public static Camera mainCamera;
    
    // Use this for initialization
    new void Start () {

        // Kept across scene loads so the static camera references stay valid.
        DontDestroyOnLoad(this.gameObject);

        // Needs child objects named GUICamera and PopupCamera that carry cameras; otherwise a null
        // reference is thrown at startup.
        InitiateAllCameras(transform.FindChild("GUICamera").camera, transform.FindChild("PopupCamera").camera);

    
    }

    /// <summary>
    /// Stores the GUI and popup cameras.
    /// </summary>
    /// <param name='_guiCamera'>
    ///  GUI camera
    /// </param>
    /// <param name='_popupCamera'>
    ///  Popup camera
    /// </param>
    public static void InitiateAllCameras(Camera _guiCamera,
                                              Camera _popupCamera){
    
        guiCamera = _guiCamera;
        popupCamera = _popupCamera;

    }


    /// <summary>
    /// Sets the camera status.
    /// </summary>
    /// <param name='_camera'>
    /// _camera.
    /// </param>
    /// <param name='active'>
    /// Active.
    /// </param>
    public static void SetCameraStatus(Camera _camera, bool active){
            _camera.enabled = active;
    
    }
    
    public static bool GetCameraStatus(Camera _camera){
    
        return _camera.enabled;
    }
    
    /// <summary>
    /// Gets the screen resolution.
    /// </summary>
    /// <returns>
    /// The screen resolution.
    /// </returns>
    public static Vector2 GetScreenResolution(){
    
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>
    /// Gets the aspect ratio.
    /// </summary>
    /// <returns>
    /// The aspect ratio.
    /// </returns>
    public static float GetAspectRatio(){
        // Width over height, e.g. 1920x1080 gives about 1.78; a zero height yields infinity rather
        // than an exception.
        return ((float)Screen.width / (float)Screen.height);
    }
}
