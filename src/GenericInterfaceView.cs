/*
 * Controls when an in-game view takes button clicks. Start subscribes AllWasLoaded to the loader's
 * interface-loaded event. Each load then calls EnableGenericInterfaceView, which adds
 * PerformClickActions to the input manager's onButtonUp. DisableGenericInterfaceView removes that
 * handler and, unless told not to, fires the Animator's "ReverseAnimation" trigger. Subclasses
 * override PerformClickActions and Update.
 */
using UnityEngine;

/// <summary>
/// In-game counterpart of GenericMenuInterfaceView: enabled once the scene or interface it belongs
/// to has loaded, it takes button clicks only while enabled.
/// </summary>
public class GenericInterfaceView : MonoBehaviour
{
    protected IInput inputManager;
    protected bool viewIsEnabled;
    ILoader loader;
    GenericInterfaceController controller;

    protected GenericInterfaceController correspondingController
    {
        get
        {
            if (controller == null)
            {
                controller = GetComponent<GenericInterfaceController>();
            }
            return controller;
        }
    }

    public virtual void Start()
    {
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        loader = Singleton<GameManager>.Instance.GetAssetLoader();
        loader.onInterfaceWasLoaded += AllWasLoaded;
    }

    public virtual void AllWasLoaded(string currentInterface)
    {
        EnableGenericInterfaceView();
    }

    public virtual void Update()
    {
    }

    public virtual void EnableGenericInterfaceView()
    {
        // Each interface load calls this, and so does the controller when one of its popups
        // closes, so without this check the handler would be added again and every click would run
        // twice.
        if (!viewIsEnabled)
        {
            inputManager.onButtonUp += PerformClickActions;
        }
        viewIsEnabled = true;
    }

    public virtual void DisableGenericInterfaceView(bool needReverseAnimation = true)
    {
        if (viewIsEnabled)
        {
            inputManager.onButtonUp -= PerformClickActions;
        }
        viewIsEnabled = false;

        if (needReverseAnimation && GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("ReverseAnimation");
        }
    }

    public virtual void PerformClickActions(GameObject button)
    {
    }

    void OnDestroy()
    {
        if (inputManager != null)
        {
            inputManager.onButtonUp -= PerformClickActions;
            loader.onInterfaceWasLoaded -= AllWasLoaded;
        }
    }
}
