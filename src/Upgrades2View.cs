/*
 * Handles clicks on the detailed upgrades screen and passes most of them to the
 * Upgrades2Controller on the same object. These include component upgrades, skin selection and
 * purchase, truck and form switching, and navigation. While either static tutorial flag is true,
 * the view and its clicks are not re-enabled. Buying, cancelling and upgrading start ShowMask,
 * which sets the static Upgrades2Controller.isDisable for 1.5 seconds, and during that time every
 * click is dropped at the top of PerformClickActions.
 */
using System;
using UnityEngine;
using System.Collections;

public class Upgrades2View : GenericMenuInterfaceView
{
	public static bool showUpgradesTutorial = false;
	public static bool showSkinsTutorial = false;
    public Upgrades2Controller upgradesController;
	/// <summary>
	/// These are static references found by name in Start; GameObject.Find returns null when no
	/// active object has that name, so the objects must exist when the view starts.
	/// </summary>
	public static GameObject QuickButtonText;
	public static GameObject QuickButton_Upgrades2;

    private GameObject upBtn1;
    private GameObject upBtn2;

    public override void Start ()
    {
        base.Start();
		QuickButtonText = GameObject.Find("QuickButtonText");
		QuickButton_Upgrades2 = GameObject.Find("QuickButton_Upgrades2");
        upgradesController = gameObject.GetComponent <Upgrades2Controller> ();
    }

	public override void AllWasLoaded(string currentInterface)
	{
		base.AllWasLoaded(currentInterface);
	}

	public override void EnableGenericInterfaceView()
	{
		// With either tutorial flag set, enabling is skipped entirely, so the view stays disabled
		// until both flags are false and enable is called again.
		if (!showSkinsTutorial && !showUpgradesTutorial)
		{
			base.EnableGenericInterfaceView();
		}
	}

	public override void EnableGenericInterfaceClicks()
	{
		if (!showSkinsTutorial && !showUpgradesTutorial)
		{
			base.EnableGenericInterfaceClicks();
		}
	}

	IEnumerator ShowMask()
	{
		// The flag is static, so the 1.5 second block applies to every reader of
		// Upgrades2Controller.isDisable, not just this view.
		Upgrades2Controller.isDisable = true;
		yield return new WaitForSeconds(1.5f);
		Upgrades2Controller.isDisable = false;
	}

    public override void PerformClickActions(GameObject button)
    {
		if (Upgrades2Controller.isDisable) return;

        base.PerformClickActions(button);

        if (button.name == AllButtons.Navi_Shop_Button.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Shop_Popup.ToString(), gameObject);
        }

		if (button.name == AllButtons.BackButton_Menu.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Back);
			upgradesController.BackButtonPressed ();
		}

		if (button.name == AllButtons.NextButton_Upgrades2.ToString())
        {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
			upgradesController.NextButtonPressed ();
		}

        if (button.name == AllButtons.QuickButton_Upgrades2.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(true);
            upgradesController.QuickButtonPressed();
        }

        if (button.name == AllButtons.SkinsButton_Upgrades2.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            upgradesController.ShowSkins();
        }

        if (button.name == AllButtons.UpgradesButton_Upgrades2.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            upgradesController.ShowUpgrades();
        }

		// This is a substring match, so any button whose name contains UpgradeButton lands here.
		// The grandparent's name is passed along, so the button must sit two levels below the
		// object whose name the controller expects.
		if (button.name.Contains("UpgradeButton")) {
            StartCoroutine(ShowMask());
			upgradesController.UpgradeTruck (button.name, button.transform.parent.parent.name);
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.U2_ButtonPlus_Click);
		}

		if (button.name == AllButtons.NextCarButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Arrow);
			upgradesController.ChangeTruck (1);
		}

		if (button.name == AllButtons.PreviousCarButton_Upgrades.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Arrow);
			upgradesController.ChangeTruck (-1);
		}

		if (button.name == AllButtons.CancelButton_BG.ToString()) {
            StartCoroutine(ShowMask());
			upgradesController.CancelUpgrade ();
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.U2_ButtonSmallCancel_Click);
		}

		if (button.name == AllButtons.BuyButton_BG.ToString()) {
            StartCoroutine(ShowMask());
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.U2_ButtonSmallBuy_Click);
			if (upgradesController.skinesPrefabManager == null) {
				upgradesController.BuyCom(); 										//покупаем обычный апгрейд на компонент
			} else {
				upgradesController.BuySkinUpgrade (); 								//покупаем апгрейд на скин
			}
		}

		// Clicks are disabled before SetSkin, so no other click is taken until they are enabled
		// again. While a tutorial flag is set, the EnableGenericInterfaceClicks override keeps
		// them off.
		if (button.name.Contains("SkinButton")) {
			DisableGenericInterfaceClicks();
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Skins_SelectSkin);
			int skinIndex;
			// The skin index is the text after the first underscore, so "SkinButton_3" gives 3. If
			// parsing fails, skinIndex becomes 0. A name with no underscore throws.
			Int32.TryParse (button.name.Split('_')[1], out skinIndex);
			upgradesController.SetSkin (skinIndex);
		}

		if (button.name == AllButtons.NextSkin_Button.ToString()) {
			// These two buttons expect skinesPrefabManager to be set, since it is read without a
			// check.
			upgradesController.skinesPrefabManager.ChangeSkinPanel (1);   //индекс следующей панели
		}

		if (button.name == AllButtons.PreviousSKin_Button.ToString()) {
			upgradesController.skinesPrefabManager.ChangeSkinPanel (-1);  //индекс предыдущей панели
		}

		// Unlike the same form buttons on the first upgrades screen, these do not disable clicks
		// after TruckButtonClicked.
		if (button.name == AllButtons.Helicopter_3_Trans_Button.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
			upgradesController.TruckButtonClicked(button.name);
		}

		if (button.name == AllButtons.Drill_2_Trans_Button.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
			upgradesController.TruckButtonClicked(button.name);
		}

		if (button.name == AllButtons.Gun_1_Trans_Button.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
			upgradesController.TruckButtonClicked(button.name);
		}

		if (button.name == AllButtons.Normal_0_Trans_Button.ToString()) {
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Square);
			upgradesController.TruckButtonClicked(button.name);
		}
    }
}
