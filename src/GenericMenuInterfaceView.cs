using UnityEngine;

/// <summary>
/// Base of the menu screens' views: enabled once the menu or interface it belongs to has loaded,
/// it takes button clicks only while enabled.
/// </summary>
public class GenericMenuInterfaceView : MonoBehaviour
{
    protected IInput inputManager;
    protected IMenuController menuController;
    protected bool viewIsEnabled;
    protected bool clicksEnebled;
    ILoader loader;

    public virtual void Start()
    {
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        menuController = Singleton<GameManager>.Instance.GetMenuManager();
        loader = Singleton<GameManager>.Instance.GetAssetLoader();

        menuController.onMenuInterfaceWasLoaded += AllWasLoaded;
        loader.onInterfaceWasLoaded += AllWasLoaded;
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Only the first load after Start enables the view: a later one (another screen's, or the
    /// second of the two events) must not enable it behind a popup it opened.
    /// </summary>
    public virtual void AllWasLoaded(string currentInterface)
    {
        menuController.onMenuInterfaceWasLoaded -= AllWasLoaded;
        loader.onInterfaceWasLoaded -= AllWasLoaded;
        EnableGenericInterfaceView();
    }

    public virtual void EnableGenericInterfaceView()
    {
        viewIsEnabled = true;
        EnableGenericInterfaceClicks();
    }

    /// <summary>
    /// The reverse animation is the view's "ReverseAnimation" trigger.
    /// </summary>
    public virtual void DisableGenericInterfaceView(bool needReverseAnimation = true)
    {
        viewIsEnabled = false;
        DisableGenericInterfaceClicks();

        if (needReverseAnimation && GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("ReverseAnimation");
        }
    }

    public virtual void EnableGenericInterfaceClicks()
    {
        if (!clicksEnebled)
        {
            inputManager.onButtonUp += PerformClickActions;
        }
        clicksEnebled = true;
    }

    public virtual void DisableGenericInterfaceClicks()
    {
        if (clicksEnebled)
        {
            inputManager.onButtonUp -= PerformClickActions;
        }
        clicksEnebled = false;
    }

    public virtual void PerformClickActions(GameObject button)
    {
    }

    void OnDestroy()
    {
        if (inputManager != null)
        {
            inputManager.onButtonUp -= PerformClickActions;
            menuController.onMenuInterfaceWasLoaded -= AllWasLoaded;
            loader.onInterfaceWasLoaded -= AllWasLoaded;
        }
    }
}
