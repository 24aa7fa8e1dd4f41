/*
 * Gives a free gift of powers and coins with no purchase, and the inspector-set giftIndex chooses
 * the gift. Start uses PurchaseManager.cheatBuy to pick which of two buy buttons is visible. When
 * PurchaseManager.giftPos is 4, Start also hides the level-completed popup and keeps a reference
 * to it. Update raycasts each click from the popup camera, and only the enter button reacts by
 * calling Gain. Gain adds the gift, saves, refreshes the screen that is showing and closes the
 * popup.
 */
using UnityEngine;

/// <summary>
/// Free popup.
/// </summary>
public class FreePopup : GenericPopup {
    public int giftIndex; // номер подарка
    public GameObject buyButtonNormal;
    public GameObject buyButtonLarge; 

    /// <summary>
    /// Holds the level-completed popup hidden in Start, so that Gain can show it again after the
    /// gift.
    /// </summary>
    GameObject popup;
    RaycastHit hit;
    Ray ray;

    public override void Start () 
	{
        buyButtonNormal.SetActive(!PurchaseManager.cheatBuy);
        buyButtonLarge.SetActive(PurchaseManager.cheatBuy);

        //при вызове подарка из попапа сразу после завершения миссии - попап победы скрывается
        if (PurchaseManager.giftPos == 4)
        {
            popup = GameObject.Find("LevelCompleted_Popup");
            popup.SetActive(false);
        }

        base.Start();
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            ray = CameraManagerGlobal.popupCamera.ScreenPointToRay(Input.mousePosition);
            // 1 << layer index turns the Buttons layer into a mask, so only colliders on that
            // layer can be hit.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
            {
                if (hit.collider.gameObject.name == AllButtons.Confirm_EnterButton.ToString())
                {
                    Gain();
                }
            }
        }
    }

    void Gain()
    {
        // Each case adds to the power count and the coins and saves before any UI refresh. An
        // index outside 1 to 4 grants nothing, but the popup still closes.
        switch (giftIndex)
        {
            case 1:
                {
                    GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                    GameManager.Instance.GetGameStatus().ReceiveCoins(50);
                    GameManager.Instance.GetGameStatus().SaveGameStatus();
                    MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                }
                break;
            case 2:
                {
                    GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 3;
                    GameManager.Instance.GetGameStatus().ReceiveCoins(20);
                    GameManager.Instance.GetGameStatus().SaveGameStatus();
                    // When giftPos is 2, the level select view is refreshed. Any other value
                    // expects the in-game interface to be present: the 20 coins are added to its
                    // static total and the level resumes.
                    if (PurchaseManager.giftPos == 2) // выбор уровня
                    {
                        MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                        GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                        GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield();
                    }
                    else // в игре
                    {
                        GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                        InGameInterfaceView.totalCoins += 20;
                        LevelController.Instance.ResumeGame();
                    }
                }
                break;
            case 3:
                {
                    GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                    GameManager.Instance.GetGameStatus().ReceiveCoins(30);
                    GameManager.Instance.GetGameStatus().SaveGameStatus();
                    popup.SetActive(true);
                    popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                }
                break;
            case 4:
                {
                    GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 3;
                    GameManager.Instance.GetGameStatus().ReceiveCoins(30);
                    GameManager.Instance.GetGameStatus().SaveGameStatus();
                    MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                }
                break;
        }

        ClosePopup();
    }
}
