/*
 * Drives the first upgrades screen, where the player picks a truck and form, moves on to level
 * select or detailed upgrades, and opens shop, sign-up and gift popups. Start runs a coroutine
 * that waits for the Upgrades1Controller on the same object and pauses one second. If
 * GameManager.openSignUp asks for it, the coroutine opens the sign-up popup, and only then does it
 * clear buttonBlock. Until that point every click is dropped, so PerformClickActions can rely on
 * upgradesController being set. Popups disable this view with false and menu changes with true.
 */
using System;
using UnityEngine;
using System.Collections;

public class Upgrades1View : GenericMenuInterfaceView
{
	Upgrades1Controller upgradesController;
    /// <summary>
    /// Starts true so clicks made during the startup wait are ignored.
    /// </summary>
    bool buttonBlock = true;

    public override void Start ()
    {
        base.Start();
		StartCoroutine (InitializeUpgrade1View ());
    }

	IEnumerator InitializeUpgrade1View ()
	{
        
		upgradesController = gameObject.GetComponent <Upgrades1Controller> ();
		// Polls each frame until the controller component exists on this object.
		while (upgradesController == null) {
			upgradesController = gameObject.GetComponent <Upgrades1Controller> ();
			yield return null;
		}

        yield return new WaitForSeconds(1f);
        // The static flag is cleared before the popup loads, so the request is served only once
        // even if this view starts again.
        if (GameManager.openSignUp)
        {
            GameManager.openSignUp = false;
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.SignUp_Popup.ToString(), gameObject);
        }
        buttonBlock = false;
	}

    public override void PerformClickActions(GameObject button)
    {
        // Checked before base.PerformClickActions, so blocked clicks also skip the base handling.
        if (buttonBlock) return;
        base.PerformClickActions(button);

        if (button.name == AllButtons.Navi_Shop_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Shop_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.BackButton_Menu.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Back);
            menuController.LoadMenu(MenuInterfaces.TitleScreen, gameObject, 1, true);
            DisableGenericInterfaceView(true);
        }

        if (button.name == AllButtons.NextButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
			menuController.LoadMenu (MenuInterfaces.LevelSelect, gameObject, 1, true);
			// Besides loading level select, this starts the menu car transform with form 0 and
			// false through the MenuController singleton.
			Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform (0, false);
			DisableGenericInterfaceView (true);
		}

		if (button.name == AllButtons.UpgradeButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
			menuController.LoadMenu (MenuInterfaces.Upgrades2, gameObject, 1, true);
			DisableGenericInterfaceView (true);
		}

        if (button.name == AllButtons.SignUpButton_Upgrades.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.SignUp_Popup.ToString(), gameObject);
        }

        // All four form buttons are handled the same way: they pass the button name to
        // TruckButtonClicked and then disable clicks on this view, so further clicks depend on
        // EnableGenericInterfaceClicks being called again.
        if (button.name == AllButtons.Normal_0_Trans_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
            upgradesController.TruckButtonClicked(button.name);
            DisableGenericInterfaceClicks();
        }

        if (button.name == AllButtons.Helicopter_3_Trans_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
            upgradesController.TruckButtonClicked(button.name);
            DisableGenericInterfaceClicks();

        }

        if (button.name == AllButtons.Drill_2_Trans_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
            upgradesController.TruckButtonClicked(button.name);
            DisableGenericInterfaceClicks();
        }

        if (button.name == AllButtons.Gun_1_Trans_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
            upgradesController.TruckButtonClicked(button.name);
            DisableGenericInterfaceClicks();
        }

    

        // Steps through trucks by +1 or -1 and, like the form buttons, disables clicks afterwards.
        if (button.name == AllButtons.NextCarButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Arrow);
			upgradesController.ChangeTruck (1);
            DisableGenericInterfaceClicks();
		}

		if (button.name == AllButtons.PreviousCarButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Arrow);
			upgradesController.ChangeTruck (-1);
            DisableGenericInterfaceClicks();
		}

        // All six gift buttons set PurchaseManager.giftPos to 0 before opening their own popup and
        // differ only in the popup name.
        if (button.name == AllButtons.Gift1_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift1_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.Gift2_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift2_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.Gift3_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift3_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.Gift4_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift4_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.Gift5_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift5_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.Gift6_Button.ToString())
        {
            PurchaseManager.giftPos = 0;
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift6_Popup.ToString(), gameObject);
        }

        if (button.name == AllButtons.GainVipReward_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            // Adds 1000 coins to the saved global total and saves at once, so the claim is written
            // to storage in the same click.
            Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal += 1000;
            Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
            // Stores only the day of the month, such as 14 for the 14th, not a full date.
            PlayerPrefs.SetInt("reward", DateTime.Now.Day);
            Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
            // Hides the controller's vipreward object after the navigation bar has been refreshed.
            upgradesController.vipreward.SetActive(false);
        }
    }
	
	/// <summary>
	/// This override is empty and never calls base.Update, so the base class's per-frame logic does
	/// not run for this view.
	/// </summary>
	public override void Update ()
	{
	}
}
