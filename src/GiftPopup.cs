/*
 * Sells paid gift bundles. The inspector-set giftIndex chooses one of six bundles, and
 * PurchaseManager.giftPos tells which screen opened the popup so that screen can be refreshed
 * afterwards. Start sets the button label and fades the price and close button from
 * PurchaseManager settings. When giftPos is 4, Start also hides the level-completed popup and
 * keeps it to show again later. Update raycasts clicks from the popup camera onto the Buttons
 * layer: the enter button runs Gain and the cancel button runs Close. Gain closes the popup at
 * once and hands PurchaseManager.Purchase a callback that adds the rewards, saves the game status
 * and refreshes the opening screen.
 */
using UnityEngine;

/// <summary>
/// Gift popup.
/// </summary>
public class GiftPopup : GenericPopup {

    public int giftIndex; // номер подарка
    public TextMesh buttonLabel;
    public TextMesh priceAlpha; // альфа компонент текста цене
    public SpriteRenderer closeButtonAlpha; // альфа компонент кнопки закрытия
    /// <summary>
    /// Only one of these two buttons is active, and Start chooses it from PurchaseManager.cheatBuy.
    /// </summary>
    public GameObject buyButtonNormal;
    public GameObject buyButtonLarge;

    GameObject popup; // попап победы 
    RaycastHit hit;
    /// <summary>
    /// hit and ray are fields that Update reuses on every click.
    /// </summary>
    Ray ray;

    public override void Start () 
	{
        // PurchaseManager.buttonType picks the label: values 1 and 2 each have their own text, and
        // any other value falls through to the third.
        buttonLabel.text = PurchaseManager.buttonType == 1 ? "一键购买" : 
            PurchaseManager.buttonType == 2 ? "一键领取" : "一键获得";
        // Dividing by 255f maps priceOpacity into Unity's 0 to 1 alpha, so 255 is opaque and 128
        // gives about 0.5. Only the alpha changes; the RGB of the text is kept.
        priceAlpha.color = new Color(priceAlpha.color.r, priceAlpha.color.g, priceAlpha.color.b, PurchaseManager.priceOpacity / 255f);
        // The close button takes the same priceOpacity as the price text, so both fade together.
        closeButtonAlpha.color = new Color(closeButtonAlpha.color.r, closeButtonAlpha.color.g, closeButtonAlpha.color.b, PurchaseManager.priceOpacity / 255f);

        buyButtonNormal.SetActive(!PurchaseManager.cheatBuy);
        buyButtonLarge.SetActive(PurchaseManager.cheatBuy);

        //при вызове подарка из попапа сразу после завершения миссии - попап победы скрывается
        if (PurchaseManager.giftPos == 4)
        {
            // GameObject.Find only finds active objects, so the reference is taken before the
            // popup is deactivated. Gain and Close later reactivate it through this field.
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

            // The mask limits the ray to the Buttons layer. A click that misses every button, or
            // hits one other than enter or cancel, does nothing.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
            {
                if (hit.collider.gameObject.name == AllButtons.Confirm_EnterButton.ToString())
                {
                    Gain();
                }
                else if (hit.collider.gameObject.name == AllButtons.Confirm_CancelButton.ToString())
                {
                    // Unlike Gain, Close makes no purchase and only restores the screen that
                    // opened the gift.
                    Close();
                }
            }
        }
    }

    //добавляет соответствующее количество коинов/кнопок только при успешной покупке
    void Gain()
    {
        // The popup closes before Purchase is called. Everything after that runs inside the
        // callback handed to PurchaseManager.Purchase, whenever that code invokes it.
        ClosePopup();

        // Every case calls Purchase with a bundle name, the price string "2.00" and a callback. An
        // index outside 1 to 6 buys nothing and leaves the popup closed with no screen refreshed.
        switch (giftIndex)
        {
            case 1: // primaryGift
                {
                    // The reward is 5 of each of the three props, 500 coins and skin 15.
                    PurchaseManager.Purchase("道具礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                        GameManager.Instance.GetGameStatus().savedProperties.propMaintainCount += 5;
                        GameManager.Instance.GetGameStatus().savedProperties.propTimeCount += 5;
                        GameManager.Instance.GetGameStatus().ReceiveCoins(500);
                        GameManager.Instance.GetGameStatus().BuySkin(15);
                        // The status is saved before the switch below refreshes the screen named
                        // by giftPos.
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        // giftPos 0 and 1 refresh only the navigation bar coins. giftPos 2 also
                        // refreshes the level select item count and its text. giftPos 3 updates
                        // the in-game interface and resumes the level. giftPos 4 shows again the
                        // level-completed popup hidden in Start. Any other value refreshes
                        // nothing.
                        switch (PurchaseManager.giftPos)
                        {
                            case 0: // улучшения
                            case 1: // скины
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                break;
                            case 2: // выбор уровня
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                                break;
                            case 3: // в игре
                                GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                                // The static in-game total is raised by the same 500 that
                                // ReceiveCoins added.
                                InGameInterfaceView.totalCoins += 500;
                                // ResumeGame runs only after the rewards are stored, so play
                                // continues with the new counts.
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                // popup was found in Start only when giftPos is 4, which is the
                                // case that uses it here.
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;
            case 2: // noblestGift
                {
                    // The reward is 10 of each prop, 1000 coins, and skins 12 and 13. The refresh
                    // follows the same giftPos rules as case 1, with 1000 added to the in-game
                    // total.
                    PurchaseManager.Purchase("贵族礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 10;
                        GameManager.Instance.GetGameStatus().savedProperties.propMaintainCount += 10;
                        GameManager.Instance.GetGameStatus().savedProperties.propTimeCount += 10;
                        GameManager.Instance.GetGameStatus().ReceiveCoins(1000);
                        GameManager.Instance.GetGameStatus().BuySkin(12);
                        GameManager.Instance.GetGameStatus().BuySkin(13);
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        switch (PurchaseManager.giftPos)
                        {
                            case 0: // улучшения
                            case 1: // скины
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                break;
                            case 2: // выбор уровня
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                                break;
                            case 3: // в игре
                                GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                                InGameInterfaceView.totalCoins += 1000;
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;
            case 3: // skinsGift
                {
                    // The reward is 5 of each prop, 500 coins and five skins (14, 2, 7, 8 and 9).
                    // The refresh is the same as in case 1.
                    PurchaseManager.Purchase("皮肤大礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                        GameManager.Instance.GetGameStatus().savedProperties.propMaintainCount += 5;
                        GameManager.Instance.GetGameStatus().savedProperties.propTimeCount += 5;
                        GameManager.Instance.GetGameStatus().ReceiveCoins(500);
                        GameManager.Instance.GetGameStatus().BuySkin(14);
                        GameManager.Instance.GetGameStatus().BuySkin(2);
                        GameManager.Instance.GetGameStatus().BuySkin(7);
                        GameManager.Instance.GetGameStatus().BuySkin(8);
                        GameManager.Instance.GetGameStatus().BuySkin(9);
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        switch (PurchaseManager.giftPos)
                        {
                            case 0: // улучшения
                            case 1: // скины
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                break;
                            case 2: // выбор уровня
                                MenuController.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                                break;
                            case 3: // в игре
                                GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                                InGameInterfaceView.totalCoins += 500;
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;
            case 4: // vipGift
                {
                    // Grants no props or coins, only the isVIP and buyGift1 flags. For giftPos 0
                    // it refreshes the Upgrades1 gift buttons and VIP view instead of the
                    // navigation bar, and giftPos 1 refreshes nothing.
                    PurchaseManager.Purchase("vip特权礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.isVIP = true;
                        GameManager.Instance.GetGameStatus().savedProperties.buyGift1 = true;
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        switch (PurchaseManager.giftPos)
                        {
                            case 0: // улучшения
                                // GameObject.Find returns null when Upgrades1 is absent or
                                // inactive, so this path expects that screen to be open.
                                GameObject.Find("Upgrades1").GetComponent<Upgrades1Controller>().RefreshGiftButtons();
                                GameObject.Find("Upgrades1").GetComponent<Upgrades1Controller>().RefreshVip();
                                break;
                            case 2: // выбор уровня
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield();
                                break;
                            case 3: // в игре
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;
            case 5: // newGift
                {
                    // Gives one of each prop and sets the buyGift2 flag, with no coins, so the
                    // navigation bar and totalCoins are not touched. giftPos 0 refreshes only the
                    // Upgrades1 gift buttons.
                    PurchaseManager.Purchase("新手礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 1;
                        GameManager.Instance.GetGameStatus().savedProperties.propMaintainCount += 1;
                        GameManager.Instance.GetGameStatus().savedProperties.propTimeCount += 1;
                        GameManager.Instance.GetGameStatus().savedProperties.buyGift2 = true;
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        switch (PurchaseManager.giftPos)
                        {
                            case 0: // улучшения
                                GameObject.Find("Upgrades1").GetComponent<Upgrades1Controller>().RefreshGiftButtons();
                                break;
                            case 2: // выбор уровня
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                                break;
                            case 3: // в игре
                                GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;

            case 6: //cheap gift
                {
                    // Gives one of each prop and skin 10. giftPos 0 and 1 get no refresh at all,
                    // while 2, 3 and 4 behave as in case 5.
                    PurchaseManager.Purchase("超划算礼包", "2.00", () =>
                    {
                        GameManager.Instance.GetGameStatus().savedProperties.propPowerCount += 1;
                        GameManager.Instance.GetGameStatus().savedProperties.propMaintainCount += 1;
                        GameManager.Instance.GetGameStatus().savedProperties.propTimeCount += 1;
                        GameManager.Instance.GetGameStatus().BuySkin(10);
                        GameManager.Instance.GetGameStatus().SaveGameStatus();

                        switch(PurchaseManager.giftPos)
                        {
                            case 2: // выбор уровня
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelView>().UpdateItemCount();
                                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                                break;
                            case 3: // в игре
                                GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceView>().UpdateItemCount();
                                LevelController.Instance.ResumeGame();
                                break;
                            case 4:
                                popup.SetActive(true);
                                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                                break;
                        }
                    });
                }
                break;
        }
    }

    #region Close
    /// <summary>
    /// Runs for the cancel button. It gives no reward but still restores the screen that opened the
    /// gift: level select text is refreshed for giftPos 2, the level resumes for 3, and the
    /// level-completed popup shows again for 4. Values 0 and 1 do nothing more.
    /// </summary>
    void Close()
    {
        ClosePopup();

        switch (PurchaseManager.giftPos)
        {
            case 2: // выбор уровня
                GameObject.Find("LevelSelect").GetComponent<SelectLevelController>().EnableSelectLevelControllerYield(); // обновить текст с дополнительными условиями
                break;
            case 3: // в игре
                LevelController.Instance.ResumeGame();
                break;
            case 4:
                // This matches Gain, so dismissing the gift after a completed level still brings
                // back the level-completed popup.
                popup.SetActive(true);
                popup.GetComponent<InGameLevelCompletedPopUp>().EnablePopup();
                break;
        }
    }
    #endregion

}
