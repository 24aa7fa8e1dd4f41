using UnityEngine;

/// <summary>
/// Base of the menu screens' controllers: joins the view on the same object, loads popups and
/// scenes, and enables the view again when a popup it opened is closed.
/// </summary>
public class GenericMenuInterfaceController : MonoBehaviour
{
    protected IMenuController menuController;
    ILoader loader;
    GenericMenuInterfaceView view;

    /// <summary>
    /// Subclasses add their view before or after base.Start, so it is looked up on first use.
    /// </summary>
    protected GenericMenuInterfaceView correspondingView
    {
        get
        {
            if (view == null)
            {
                view = GetComponent<GenericMenuInterfaceView>();
            }
            return view;
        }
    }

    public virtual void Start()
    {
        menuController = Singleton<GameManager>.Instance.GetMenuManager();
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
    /// parent is the object a closed popup was opened from; only this screen's own popups enable it.
    /// </summary>
    public virtual void EnableViewInterface(Object parent)
    {
        if (parent == gameObject)
        {
            correspondingView.EnableGenericInterfaceView();
        }
    }

    protected void LoadPopup(string popupName, GameObject parent)
    {
        loader.LoadPopup(popupName, parent);
    }

    protected void LoadNewScene(string sceneName, bool autotransition, LoadingDirection direction)
    {
        loader.LoadNewScene(sceneName, autotransition, direction);
    }
}
