using UnityEngine;

/// <summary>
/// In-game counterpart of GenericMenuInterfaceController: loads popups and scenes for its view, and
/// enables the view again when a popup it opened is closed.
/// </summary>
public class GenericInterfaceController : MonoBehaviour
{
    ILoader loader;

    public virtual void Start()
    {
        loader = Singleton<GameManager>.Instance.GetAssetLoader();
        loader.onPopupWasClosed += EnableViewInterface;
    }

    public virtual void OnDestroy()
    {
        if (loader != null)
        {
            loader.onPopupWasClosed -= EnableViewInterface;
        }
    }

    /// <summary>
    /// parent is the object a closed popup was opened from; only this view's own popups enable it.
    /// </summary>
    public virtual void EnableViewInterface(Object parent)
    {
        if (parent == gameObject)
        {
            GetComponent<GenericInterfaceView>().EnableGenericInterfaceView();
        }
    }

    public void LoadPopup(string popupName, GameObject parent)
    {
        loader.LoadPopup(popupName, parent);
    }

    public void LoadNewScene(string sceneName, bool autotransition, LoadingDirection direction = LoadingDirection.Default)
    {
        loader.LoadNewScene(sceneName, autotransition, direction);
    }
}
