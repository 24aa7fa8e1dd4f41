using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every popup: opened by ILoader.LoadPopup with the object it was opened from as parent,
/// it takes clicks while enabled; closing reports that parent so it can take clicks again.
/// </summary>
public class GenericPopup : MonoBehaviour
{
    protected ILoader loader;
    protected IInput inputManager;
    protected GameObject parent;
    bool popupEnabled;

    /// <summary>
    /// Subclasses prepare their content after base.Start, so the popup is enabled a frame later.
    /// </summary>
    public virtual void Start()
    {
        loader = Singleton<GameManager>.Instance.GetAssetLoader();
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        StartCoroutine(OpenPopup());
    }

    IEnumerator OpenPopup()
    {
        yield return null;
        EnablePopup();
    }

    public void SetParent(GameObject _parent)
    {
        parent = _parent;
    }

    public virtual void EnablePopup()
    {
        if (!popupEnabled)
        {
            inputManager.onButtonUp += PerformClickActions;
        }
        popupEnabled = true;
    }

    protected void DisablePopup()
    {
        if (popupEnabled)
        {
            inputManager.onButtonUp -= PerformClickActions;
        }
        popupEnabled = false;
    }

    public virtual void PerformClickActions(GameObject button)
    {
    }

    /// <summary>
    /// Plays the "ReverseAnimation" trigger, then destroys the popup, reports the close to the
    /// loader and runs onPopupClose.
    /// </summary>
    public virtual void ClosePopup(System.Action onPopupClose = null)
    {
        DisablePopup();
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("ReverseAnimation");
        }
        StartCoroutine(ClosePopupCoroutine(onPopupClose));
    }

    IEnumerator ClosePopupCoroutine(System.Action onPopupClose)
    {
        yield return null;
        DestroyPopup();
        loader.TriggerPopupWasClosedEvent(parent);
        if (onPopupClose != null)
        {
            onPopupClose();
        }
    }

    public virtual void DestroyPopup()
    {
        DisablePopup();
        Destroy(gameObject);
    }

    public virtual void OnDestroy()
    {
        DisablePopup();
    }
}
