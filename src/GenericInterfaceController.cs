using UnityEngine;

/// <summary>
/// In-game counterpart of GenericMenuInterfaceController: loads popups and scenes for its view.
/// </summary>
public class GenericInterfaceController : MonoBehaviour
{
    public void LoadPopup(string popupName, GameObject parent)
    {
        Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(popupName, parent);
    }

    public void LoadNewScene(string sceneName, bool autotransition, LoadingDirection direction = LoadingDirection.Default)
    {
        Singleton<GameManager>.Instance.GetAssetLoader().LoadNewScene(sceneName, autotransition, direction);
    }
}
