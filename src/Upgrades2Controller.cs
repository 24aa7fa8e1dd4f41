/*
 * Drives the second upgrades screen, where the player previews, buys or cancels truck upgrades and
 * skins for the truck chosen by the static MenuCarTransformManager.currentTransform. A purchase
 * starts when a button is clicked: the 3D car preview is restyled through truckUpgradesCheck, a
 * confirmation panel (buyConfirmation) may open, and timed Invoke callbacks finish or roll back
 * the choice once the menu animations have played. The oldUpgrade, oldColor and oldSkin snapshot
 * is the state a cancel returns to. The presence of buyConfirmation and skinsPrefab is the screen
 * state that most handlers check first. Handlers subscribed to TransformController events
 * unsubscribe themselves on first call, so each subscription acts once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Upgrades2Controller : GenericMenuInterfaceController {
    
    /// <summary>
    /// Indexed by transform number; ActivateCover keeps only the entry matching
    /// MenuCarTransformManager.currentTransform active.
    /// </summary>
    public GameObject[] coverGo;
    
    /// <summary>
    /// Selection being previewed or bought. It is parsed from button names of the form "prefix_N",
    /// taking the segment after the first underscore.
    /// </summary>
    internal int currentUpgrade;
    internal int currentColor;
    internal int currentSkin;
    /// <summary>
    /// Skin stored before the current preview began; SkinBuyCancel and ShowShopPanel restore the
    /// preview to it.
    /// </summary>
    private int oldSkin;
	public static bool isDisable;

	
	/// <summary>
	/// Stored upgrade and color captured before a purchase starts; PerformReverseUpgrade and
	/// ShowShopPanel put the preview back to these.
	/// </summary>
	private int oldUpgrade;
	private int oldColor;
	
	private ITweenAnimation tween;
    
    private bool firstAnimation;
    private GameObject leftSide;
    private UpgradesPrefabManager upgradesPrefabManager;
    public SkinsPrefabManager skinesPrefabManager;
    /// <summary>
    /// Confirmation panel instance. Being non-null means a purchase is open, which blocks truck
    /// switching and turns Back into a cancel.
    /// </summary>
    public GameObject buyConfirmation;
    private CarUpgrade carUpgradeForPrice;
    
    /// <summary>
    /// One-shot flag, so the wheel update event fires once per upgrade or cancel, after the car
    /// animation finishes.
    /// </summary>
    private bool requestUpdateWheel;
	/// <summary>
	/// Non-null only while the skins tab is shown. BuyUpgrade and CancelUpgrade choose the skin
	/// path or the upgrade path by whether skinesPrefabManager is set.
	/// </summary>
	private GameObject skinsPrefab;
	/// <summary>
	/// Set by another screen before this one loads; Start consumes it and resets it to false, so it
	/// opens the skins tab once.
	/// </summary>
	public static bool showSkinsPrefab = false;
	public GameStatus gameStatus;
	/// <summary>
	/// Shared between SetSkin or InstantiateSkinsUpgradePrefab, which set it, and BuySkinUpgrade,
	/// which charges it.
	/// </summary>
	public int upgradePrice;
	private SpriteRenderer UpgradesBg;
	private SpriteRenderer SkinsBg;
	
	/// <summary>
	/// Watchdog state for truck switching: Update re-enables clicks if no animation-complete
	/// callback has arrived within 3 seconds of changeStartTime.
	/// </summary>
	private bool isChanging = false;
	private float changeStartTime;

    /// <summary>
    /// Set for one second by LockBackButton after ChangeSelf; BackButtonPressed does nothing while
    /// it is true.
    /// </summary>
    public bool isLocked;
    
    /// <summary>
    /// Caches scene objects by name and starts the music loop. It opens the skins tab if requested,
    /// and hides the quick upgrade button when the current truck is fully upgraded. The
    /// UpgradesPrefabManager is added to PrefabUpgrades here, so ShowSkins hides that object only
    /// after this step.
    /// </summary>
    public override void Start () {
		base.Start();
		gameObject.AddComponent<Upgrades2View>();
		ActivateCover();
        upgradesPrefabManager = GameObject.Find("PrefabUpgrades").AddComponent<UpgradesPrefabManager>();
		leftSide = this.transform.FindChild("AlignLeft/LeftSide").gameObject;
		UpgradesBg = GameObject.Find("UpgradesBg").GetComponent<SpriteRenderer>();
		SkinsBg = GameObject.Find("SkinsBg").GetComponent<SpriteRenderer>();

		Singleton<GameManager>.Instance.GetSoundManager().AddLoopSound(SoundNames.U2_Music, true, true);

		gameStatus = Singleton<GameManager>.Instance.GetGameStatus();

		carUpgradeForPrice = gameStatus.GetCarUpgrade(MenuCarTransformManager.currentTransform);
		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().ChangeInterfaceName(TextIds.nameUpgrades_id, false);

		// The upgrades prefab is hidden here; ActivateUpgrades turns it back on when the player
		// returns to the upgrades tab.
		if(showSkinsPrefab){
			showSkinsPrefab = false;
			upgradesPrefabManager.gameObject.SetActive(false);
			ShowSkins();
		}
		if(Singleton<GameManager>.Instance.GetGameStatus().isMaxByCurrentCar(MenuCarTransformManager.currentTransform)){
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(false);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(false);
			
		}
		Singleton<MenuController>.Instance
							.navigationBar.GetComponent<NavigationBarScript>()
								.UpdateCurUpgrade(carUpgradeForPrice.currentUpgrade, carUpgradeForPrice.currentColor, true);
		
	}

    /// <summary>
    /// Handles a click on an upgrade button. parentName carries the upgrade index and name carries
    /// the color, e.g. parentName "Upgrade_1" and name "Color_4" give upgrade 1, color 4. A name
    /// without an underscore throws at index [1], and a non-numeric segment parses to 0.
    /// </summary>
    public void UpgradeTruck(string name, string parentName){

		int.TryParse(parentName.Split(new char[1]{'_'})[1], out currentUpgrade);
		int.TryParse(name.Split(new char[1]{'_'})[1], out currentColor);
		
		// Too few coins: the coin popup opens and nothing else changes, so the preview and the
		// snapshot stay as they were.
		if(gameStatus.getUpgradePrice(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor)> gameStatus.GetTotalCoins()){
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            correspondingView.DisableGenericInterfaceView(false);
			Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.CoinNotEnough_Popup.ToString(), gameObject);
			return;
		}
		
		requestUpdateWheel = true;
		
		
		
		int.TryParse(parentName.Split(new char[1]{'_'})[1], out currentUpgrade);
        if(currentUpgrade==-1)
            Debug.LogError("Redenumeste butonul de currentUpgrade");

        // Upgrade 1 highlights the first selector; any other value, 0 included, highlights the
        // second.
        if(currentUpgrade == 1)
			upgradesPrefabManager.ActivateSelect1();
		else
			upgradesPrefabManager.ActivateSelect2();

		int.TryParse(name.Split(new char[1]{'_'})[1], out currentColor);
		if(currentColor==-1)
			Debug.LogError("Redenumeste butonul de currentColor");

		// Snapshot of the stored state taken before BuyCom changes anything; a later cancel
		// restores exactly these values.
		oldUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade;
		oldColor = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentColor;
		
		oldSkin = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentSkin;
		
		// PerformUpgrade must be subscribed before StartTransform, so the reverse-complete event
		// of this animation is caught.
		TransformController.onCarAnimationReverseComplete += PerformUpgrade;
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
		Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.U2_ButtonSmallCancel_Click);
		// BuyCom runs at once, so coins are spent on this click and BuyDone saves the upgrade one
		// second later.
		BuyCom();

    }
    
    /// <summary>
    /// Runs once when the car reverse animation ends. It applies the new upgrade and color to the
    /// preview, passing skin -1, then fires the wheel refresh if UpgradeTruck requested it.
    /// </summary>
    private void PerformUpgrade(int currentTransform, int oldTransform){
		TransformController.onCarAnimationReverseComplete -= PerformUpgrade;
        Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, currentUpgrade, currentColor, -1);
		
		if(requestUpdateWheel){
			requestUpdateWheel = false;
			WheelComponentMenu.TriggerUpdateWheelEvent();
		}
    }
    
    private void InstantiateUpgradePrefab(){
		if(!buyConfirmation)
			buyConfirmation = Instantiate(Resources.Load("MenuInterfaces/"+MenuInterfaces.Upgrades2_Preview)) as GameObject;

		// determinare text pentru upgrade selectat
		
		upgradePrice = gameStatus.getUpgradePrice(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor);
		string upgradeText = gameStatus.GetUpgradeText(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor);

		// apel prefab buy confirmation
			if(upgradePrice > gameStatus.GetTotalCoins()){
				if(UpgradesConfirmation.instance == null)
					buyConfirmation.AddComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), upgradeText,true,-1);
			}else{
				if(UpgradesConfirmation.instance == null)
					buyConfirmation.AddComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), upgradeText,false,-1);
		}
			
			leftSide.SetActive(false);
			
    }
	
	/// <summary>
	/// Charges for the current selection and schedules BuyDone. It returns before charging if
	/// savedProperties.coinsGlobal is below the price, or if the stored state is already upgrade 2
	/// with color 9. A price of -1 is charged as 0, but BuyDone is scheduled before that adjustment
	/// and runs in both cases.
	/// </summary>
	public void BuyCom(){
		upgradePrice = gameStatus.getUpgradePrice(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor);
		if(gameStatus.savedProperties.coinsGlobal < upgradePrice)
			return;
		
		if(Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade==2 && Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentColor==9)
			return;

		
		Invoke("BuyDone",1.0f);

		if(upgradePrice==-1){
			upgradePrice=0;
		}
		
		gameStatus.BuyWithCoins(upgradePrice);

		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);

		// Upgrades 0 and 1 place the UI effect under Upgrades_1_Holder; any other upgrade uses
		// Upgrades_2_Holder.
		GameObject parentI = (currentUpgrade==0 || currentUpgrade ==1) ? GameObject.Find("Upgrades_1_Holder") : GameObject.Find("Upgrades_2_Holder");
		NGUITools.AddChild(parentI, Resources.Load<GameObject>("Effects/UpgradeTruckUIEffect"));
		NGUITools.AddChild(Singleton<MenuController>.Instance.menuCarTransformManager.gameObject, Resources.Load<GameObject>("Effects/UpgradeTruckEffect"));
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(1.0f);
		
		
		if(Singleton<GameManager>.Instance.GetGameStatus().isMaxByCurrentCar(MenuCarTransformManager.currentTransform)){
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(false);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(false);
		}else{
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(true);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(true);
		}
	}

	IEnumerator ShowMask(){
		
		isDisable = true;

		yield return new WaitForSeconds(1.5f);
		isDisable = false;
		
	}
	
	/// <summary>
	/// Buys the skin in currentSkin at the price left in upgradePrice by SetSkin or
	/// InstantiateSkinsUpgradePrefab. The skin is set and the coins are saved at once; SkinBuyDone
	/// refreshes the screen one second later, after the panel's reverse animation.
	/// </summary>
	public void BuySkinUpgrade(){

		if(gameStatus.savedProperties.coinsGlobal < upgradePrice){
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            correspondingView.DisableGenericInterfaceView(false);
			Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.CoinNotEnough_Popup.ToString(), gameObject);
			return;
		}
		
		Invoke("SkinBuyDone", 1.0f);
		
		buyConfirmation.GetComponent<Animator>().SetTrigger("ReverseAnimation");
		
		Singleton<GameManager>.Instance.GetGameStatus().SetCurrentSkin(currentSkin);
		skinesPrefabManager.ChankeSkinButtonStates(true);
		gameStatus.BuyWithCoins(upgradePrice);
		gameStatus.SaveGameStatus();
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);

	}

	/// <summary>
	/// The Buy button is shared. A null skinesPrefabManager means the upgrades path; a destroyed
	/// skins object also compares equal to null in Unity, so after ActivateUpgrades this goes back
	/// to BuyCom.
	/// </summary>
	public void BuyUpgrade(){
		if(skinesPrefabManager == null)
			BuyCom();
		else
			BuySkinUpgrade();
	}
	
	/// <summary>
	/// Rolls back the open purchase. The upgrade path reverses the car animation, and
	/// PerformReverseUpgrade then restores the snapshot, with BuyCancel closing the panel after 1
	/// second. The skin path leaves the preview to SkinBuyCancel. In both cases the quick button
	/// state is refreshed after 2.2 seconds, once the animations are over.
	/// </summary>
	public void CancelUpgrade(){
		if(skinesPrefabManager == null){
		requestUpdateWheel = true;
			if(buyConfirmation != null && buyConfirmation.GetComponent<UpgradesConfirmation>() != null){
				buyConfirmation.GetComponent<UpgradesConfirmation>().DestroyArrow();
				buyConfirmation.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			}
		TransformController.onCarAnimationReverseComplete += PerformReverseUpgrade;
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
		Invoke("BuyCancel", 1.0f);
		
		
		upgradesPrefabManager.DeactivateSelect();
		}
		else {
			
			Invoke("SkinBuyCancel", 1.0f);
			if(buyConfirmation!=null)
				buyConfirmation.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			skinesPrefabManager.ChankeSkinButtonStates(true);
		}
		Invoke("updateQuickIcon",2.2f);
	}
	
	/// <summary>
	/// Runs once after the cancel animation and restores oldUpgrade and oldColor on the preview. It
	/// rebuilds the selectors from stored data so that no highlight stays on the cancelled choice.
	/// </summary>
	private void PerformReverseUpgrade(int currentTransform, int oldTransform){
		TransformController.onCarAnimationReverseComplete -= PerformReverseUpgrade;
        Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, -1);
		upgradesPrefabManager.InitializePrefab(MenuCarTransformManager.currentTransform);
		
		if(requestUpdateWheel){
			requestUpdateWheel = false;
			WheelComponentMenu.TriggerUpdateWheelEvent();
		}
	}
    
    /// <summary>
    /// Runs one second after BuyCom. It saves currentUpgrade and currentColor, refreshes the
    /// selectors and the quick button, then moves currentUpgrade and currentColor to the next
    /// purchasable step so an open panel shows the next price.
    /// </summary>
    private void BuyDone(){
		EnableClick(0);

		Singleton<GameManager>.Instance.GetGameStatus().SetCarUpgrade(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor);
		upgradesPrefabManager.InitializePrefab(MenuCarTransformManager.currentTransform);
		Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.U2_UpgradeConfirmation);
		
		if(Singleton<GameManager>.Instance.GetGameStatus().isMaxByCurrentCar(MenuCarTransformManager.currentTransform)){
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(false);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(false);
			
		}else{
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(true);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(true);
		}

		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateCurUpgrade(currentUpgrade, currentColor, true);

		// Next step from stored upgrade 0 or 1: color 9 moves on to upgrade 2, taking its color
		// from colliderUpgrade2's name; other colors take colliderUpgrade1's name. Stored upgrade
		// 2 always reads colliderUpgrade2.
		if(Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade==0 || Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade==1){
			if(currentColor==9){
				currentUpgrade = 2;
				int.TryParse(upgradesPrefabManager.colliderUpgrade2.name.Split(new char[1]{'_'})[1], out currentColor);
			}else{
				int.TryParse(upgradesPrefabManager.colliderUpgrade1.name.Split(new char[1]{'_'})[1], out currentColor);
			}
		}
		else{
			int.TryParse(upgradesPrefabManager.colliderUpgrade2.name.Split(new char[1]{'_'})[1], out currentColor);
		}
		
		// The snapshot is renewed, so a cancel after this purchase goes back to the state just
		// bought, not to the older one.
		oldUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade;
		oldColor = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentColor;
		
		oldSkin = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentSkin;
		
		if(buyConfirmation){
			// A local copy that hides the field; BuySkinUpgrade's upgradePrice is not changed
			// here.
			int upgradePrice = gameStatus.getUpgradePrice(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor);
	
			// At upgrade 2 with color 9 the panel shows a MAX label. Its first UpdateUI argument
			// is 10 when the price is 0 and 0 otherwise.
			if(currentUpgrade==2 && currentColor==9){
				buyConfirmation.GetComponent<UpgradesConfirmation>().UpdateUI(upgradePrice==0?10:0, upgradePrice.ToString(), Singleton<GameManager>.Instance.GetTextmanager().GetText("truckUpgrade"+MenuCarTransformManager.currentTransform+currentUpgrade+"_id") + " " + Singleton<GameManager>.Instance.GetTextmanager().GetText(TextIds.level1_id.ToString()) + " MAX");
			}else{
				buyConfirmation.GetComponent<UpgradesConfirmation>().UpdateUI(0, upgradePrice.ToString(), gameStatus.GetUpgradeText(MenuCarTransformManager.currentTransform, currentUpgrade, currentColor));
			}
		}
	}
    
    /// <summary>
    /// Closes the upgrade confirmation after its reverse animation: clicks come back, the menu
    /// replays its start animation and the left side reappears.
    /// </summary>
    private void BuyCancel(){
		EnableClick(0);
        Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("StartAnimation");
		
		Destroy(buyConfirmation);
		leftSide.SetActive(true);
	}
    
    /// <summary>
    /// Previews the clicked skin and either applies it at once or opens or refreshes the buy panel.
    /// The snapshot is taken only when no panel is open, so clicking through several skins still
    /// reverts to the skin stored before the first click.
    /// </summary>
    public void SetSkin(int skinClicked){

    	if(buyConfirmation==null){
			oldUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentUpgrade;
			oldColor = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentColor;
			oldSkin = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform).currentSkin;
		}
		currentSkin = skinClicked;
		int[] idSkins = Singleton<GameManager>.Instance.GetGameStatus().GetAvailableSkins();
		skinesPrefabManager.ChangeCurrentSkin(currentSkin);
		Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, currentSkin);
		
		// A zero entry in GetAvailableSkins for this index means no price is asked: the skin is
		// saved at once, and any open panel is closed through CancelUpgrade.
		if(idSkins[currentSkin]==0){
			oldSkin = currentSkin;
			Singleton<GameManager>.Instance.GetGameStatus().SetCurrentSkin(currentSkin);
			Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateCurSkin(currentSkin, true);
			if(buyConfirmation != null){
				CancelUpgrade();
			}
			else
				EnableClick(0);
		} else {
			// With no panel open, the menu is animated out and the panel is built one second
			// later. An open panel is refilled in place; its flag is true when the price exceeds
			// total coins.
			if(buyConfirmation == null){
				GameObject.Find("Upgrades2_Menu(Clone)").GetComponent<Animator>().SetTrigger("ReverseAnimation");
				Invoke("InstantiateSkinsUpgradePrefab", 1.0f);
			}else{
				upgradePrice = gameStatus.GetSkinPrice(currentSkin);
				string reward = gameStatus.GetSkinName(currentSkin);
				// apel prefab buy confirmation
				if(upgradePrice > gameStatus.GetTotalCoins()){
					buyConfirmation.GetComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), reward,true,currentSkin);
				}else{
					buyConfirmation.GetComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), reward,false,currentSkin);
				}
				EnableClick(0);
			}
			leftSide.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Builds a new confirmation panel for currentSkin and stores the price in upgradePrice for
	/// BuySkinUpgrade. The UpgradesConfirmation component is added only when no static instance
	/// exists yet.
	/// </summary>
	private void InstantiateSkinsUpgradePrefab(){
		
		buyConfirmation = Instantiate(Resources.Load("MenuInterfaces/"+MenuInterfaces.Upgrades2_Preview)) as GameObject;
		
		// determinare text pentru upgrade selectat
		
		upgradePrice = gameStatus.GetSkinPrice(currentSkin);
		string reward = gameStatus.GetSkinName(currentSkin);
		// apel prefab buy confirmation
		if(upgradePrice > gameStatus.GetTotalCoins()){
			if(UpgradesConfirmation.instance == null)
				buyConfirmation.AddComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), reward,true,currentSkin);
		}else{
			if(UpgradesConfirmation.instance == null)
				buyConfirmation.AddComponent<UpgradesConfirmation>().InstantiateConfirmationPrefab(upgradePrice.ToString(), reward,false,currentSkin);
		}
		EnableClick(0);
	}
	
	/// <summary>
	/// Runs one second after BuySkinUpgrade. It rebuilds the skins grid from the updated
	/// availability, then destroys the panel and shows the left side.
	/// </summary>
	private void SkinBuyDone(){
		EnableClick(0);
		skinesPrefabManager.InitializeSkinsPrefab(currentSkin, Singleton<GameManager>.Instance.GetGameStatus().GetAvailableSkins());
		Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("StartAnimation");			

		Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Skins_SkinConfirmation);
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateCurSkin(currentSkin, true);
		Destroy(buyConfirmation);
		leftSide.SetActive(true);
		
	}

	/// <summary>
	/// Puts the preview back to oldSkin with the stored upgrade and color, then closes the panel.
	/// </summary>
	private void SkinBuyCancel(){
		EnableClick(0);
		Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("StartAnimation");
		skinesPrefabManager.ChangeCurrentSkin(oldSkin);
		Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, oldSkin);
		Destroy(buyConfirmation);
		leftSide.SetActive(true);
		
	}
	
    /// <summary>
    /// Switches to the skins tab. The prefab is built only when none exists, after a one-second car
    /// animation; the tab backgrounds are recolored in every case, the active tab being tinted
    /// (205/255, 1, 1).
    /// </summary>
    public void ShowSkins(){
		if(!skinsPrefab){
			if(correspondingView)
				correspondingView.DisableGenericInterfaceClicks();
			gameObject.GetComponent<Animator>().SetTrigger("ChangeCarTrigger");
			Invoke("ActivateSkins", 1.0f);
		}
		UpgradesBg.color = Color.white;
		SkinsBg.color = new Color(205f/255f,1f,1);
    }
    
    /// <summary>
    /// Second half of ShowSkins. The quick icon is refreshed at once and again after one second, so
    /// it stays hidden once the skins prefab exists.
    /// </summary>
    private void ActivateSkins(){
		correspondingView.EnableGenericInterfaceClicks();

		skinsPrefab = Instantiate(Resources.Load("MenuInterfaces/"+MenuInterfaces.Skins)) as GameObject;
		skinesPrefabManager = skinsPrefab.GetComponent<SkinsPrefabManager>();
		updateQuickIcon();
		Invoke("updateQuickIcon", 1f);
    }
    
    /// <summary>
    /// Switches back to upgrades: the skins prefab plays its reverse animation and ActivateUpgrades
    /// destroys it one second later.
    /// </summary>
    public void ShowUpgrades(){
		if(skinsPrefab != null){
            correspondingView.DisableGenericInterfaceClicks();
            skinesPrefabManager.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			Invoke("ActivateUpgrades", 1.0f);
		}
		UpgradesBg.color = new Color(205f/255f,1f,1);
		SkinsBg.color = Color.white;
    }
    /// <summary>
    /// ReverseAnimation is reset before ReturnCarTrigger, so a leftover trigger cannot fire
    /// together with it.
    /// </summary>
    private void ActivateUpgrades(){
		correspondingView.EnableGenericInterfaceClicks();
		
		upgradesPrefabManager.gameObject.SetActive(true);
		gameObject.GetComponent<Animator>().ResetTrigger("ReverseAnimation");
		gameObject.GetComponent<Animator>().SetTrigger("ReturnCarTrigger");
		Destroy(skinsPrefab);
		Invoke("updateQuickIcon", 1f);
    }
    
    /// <summary>
    /// With no panel open, leaves for Upgrades1 and destroys the skins prefab after its one-second
    /// animation; with a panel open, Back only cancels the purchase.
    /// </summary>
    public void BackButtonPressed(){

		if(isLocked)
			return;
		if(buyConfirmation==null){
			if(Singleton<MenuController>.Instance.upgradesMenu){
				Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			}
			if(skinsPrefab){
				skinsPrefab.GetComponent<Animator>().SetTrigger("ReverseAnimation");
				Destroy(skinsPrefab, 1);
			}
			correspondingView.DisableGenericInterfaceView(true);
            menuController.LoadMenu(MenuInterfaces.Upgrades1, gameObject, 1f);
		}
		else
			CancelUpgrade();
		Invoke("updateQuickIcon",2f);
    }
    private void updateQuickIcon(){
		if(skinsPrefab != null){
			changeQuickLock(1);
		}else{
			changeQuickLock(0);
		}
	}
	
	/// <summary>
	/// Type 1 (skins shown) always hides the quick upgrade button and its text. Type 0 hides them
	/// only when the current truck is fully upgraded.
	/// </summary>
	private void changeQuickLock(int type){
		if(type == 0){
			if(Singleton<GameManager>.Instance.GetGameStatus().isMaxByCurrentCar(MenuCarTransformManager.currentTransform)){
				Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(false);
				Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(false);
				
			}else{
				Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(true);
				Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(true);
				
			}
		}else{
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButton_Upgrades2").gameObject.SetActive(false);
			Singleton<MenuController>.Instance.upgradesMenu.transform.Find ("CenterElements/QuickSecondUpgrades/QuickButtonText").gameObject.SetActive(false);
		}
	}

	public void QuickButtonPressed(){

		if(skinsPrefab==null)
			Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.QuickLevel_Popup.ToString(), gameObject);
		else
			Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.QuickSkin_Popup.ToString(), gameObject);
	}
    
    /// <summary>
    /// Leaves for the shop, closing any skins prefab and panel first. With an upgrade panel open,
    /// the preview is reverted to the snapshot and the wheel refresh fires at once, since
    /// requestUpdateWheel is set just before it is checked. The shop then loads after 3 seconds
    /// instead of 1, to leave time for the car animation.
    /// </summary>
    public void ShowShopPanel(){

        correspondingView.DisableGenericInterfaceView(true);

		if(skinsPrefab){
			skinsPrefab.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			Destroy(skinsPrefab, 1);
		}
			
		if(buyConfirmation){
            buyConfirmation.GetComponent<Animator>().SetTrigger("ReverseAnimation");
            Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("StartAnimation");
            Destroy(buyConfirmation, 1);
            
            if(skinsPrefab){
                skinesPrefabManager.ChangeCurrentSkin(oldSkin);
                Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, oldSkin);
                menuController.LoadMenu(MenuInterfaces.Shop, gameObject, 1.0f);
            }else{
                requestUpdateWheel = true;
                Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
                //Initiere preview vehicule
                Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, -1);
                
                if(requestUpdateWheel){
                    requestUpdateWheel = false;
                    WheelComponentMenu.TriggerUpdateWheelEvent();
                }
                menuController.LoadMenu(MenuInterfaces.Shop, gameObject, 3.0f);
            }
        }else{
            menuController.LoadMenu(MenuInterfaces.Shop, gameObject, 1.0f);
		}
	}

    private void LoadShopFromBuyMenu(int currentTransform, int oldTransform){
        TransformController.onCarAnimationReverseComplete -= LoadShopFromBuyMenu;
        
        Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, oldUpgrade, oldColor, -1);
        
        if(requestUpdateWheel){
            requestUpdateWheel = false;
            WheelComponentMenu.TriggerUpdateWheelEvent();
        }
        menuController.LoadMenu(MenuInterfaces.Shop, gameObject, 1.0f);
    }
    
    /// <summary>
    /// Always resets the preview to the Truck transform before loading level select.
    /// </summary>
    public void NextButtonPressed(){
		if(Singleton<MenuController>.Instance.upgradesMenu)
			Singleton<MenuController>.Instance.upgradesMenu.GetComponent<Animator>().SetTrigger("ReverseAnimation");
		if(skinsPrefab){
			skinsPrefab.GetComponent<Animator>().SetTrigger("ReverseAnimation");
			Destroy(skinsPrefab, 1);
		}
		
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform((int)CarTransforms.Truck, false);
		menuController.LoadMenu(MenuInterfaces.LevelSelect, gameObject, 1.0f);
        correspondingView.DisableGenericInterfaceView(true);
	}
    
    /// <summary>
    /// Steps through trucks 0 to 3 with wraparound, e.g. 3 + 1 becomes 0 and 0 - 1 becomes 3. This
    /// works only when no upgrade panel is open, or when the skins tab is shown. The navigation bar
    /// updates run even when the switch is skipped.
    /// </summary>
    public void ChangeTruck(int direction){
		if(!buyConfirmation || skinsPrefab){
		isChanging = true;
		changeStartTime = Time.time;
		// Clicks stay off until onCarAnimationComplete calls EnableClick, or until Update's
		// 3-second watchdog does.
		correspondingView.DisableGenericInterfaceClicks();
		
		MenuCarTransformManager.currentTransform += direction;
		
		if(MenuCarTransformManager.currentTransform > 3){
			MenuCarTransformManager.currentTransform = 0;
		}
		if(MenuCarTransformManager.currentTransform < 0)
			MenuCarTransformManager.currentTransform = 3;

		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
		TransformController.onCarAnimationReverseComplete += ReturnUpgradesPanel;
		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
		
		ActivateCover();
		TransformController.onCarAnimationComplete += EnableClick;
		}
		
		Invoke("updateQuickIcon", 0.1f);
		CarUpgrade carUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform);
		Singleton<MenuController>.Instance
							.navigationBar.GetComponent<NavigationBarScript>()
								.UpdateCurUpgrade(carUpgrade.currentUpgrade, carUpgrade.currentColor, true);
		
    }

    /// <summary>
    /// Calls AllLevelSkins on the game status, re-reads it, and rebuilds the skins grid. The view
    /// is re-enabled with its start animation after 0.9 seconds.
    /// </summary>
    public void ChangeSkins(){
    	Singleton<GameManager>.Instance.GetGameStatus().AllLevelSkins();
    	gameStatus = Singleton<GameManager>.Instance.GetGameStatus();
    	skinesPrefabManager.InitializeSkinsPrefab(currentSkin, Singleton<GameManager>.Instance.GetGameStatus().GetAvailableSkins());
    	Invoke("updateQuickIcon", 0.1f);
    	Invoke("WaitShowChange", 0.9f);
    }
    /// <summary>
    /// Calls AllLevelUpgrade for the current truck, then replays the car animation and applies the
    /// stored upgrade, color and skin to the preview. The wheel event fires directly, not through
    /// requestUpdateWheel. Back is locked for one second while the view comes back.
    /// </summary>
    public void ChangeSelf(){
    	Singleton<GameManager>.Instance.GetGameStatus().AllLevelUpgrade(MenuCarTransformManager.currentTransform);
    	gameStatus = Singleton<GameManager>.Instance.GetGameStatus();
		correspondingView.DisableGenericInterfaceClicks();
		
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
		TransformController.onCarAnimationReverseComplete += ReturnUpgradesPanel;
		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
		
		ActivateCover();
		
		TransformController.onCarAnimationComplete += EnableClick;
		
		upgradesPrefabManager.InitializePrefab(MenuCarTransformManager.currentTransform);
		CarUpgrade carUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform);
		Singleton<MenuController>.Instance.truckUpgradesCheck.SetCarUpgrades(false, MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade, carUpgrade.currentColor, carUpgrade.currentSkin);
		
		requestUpdateWheel = false;
		WheelComponentMenu.TriggerUpdateWheelEvent();
		
		Singleton<MenuController>.Instance
							.navigationBar.GetComponent<NavigationBarScript>()
								.UpdateCurUpgrade(carUpgrade.currentUpgrade, carUpgrade.currentColor, true);
		
		StartCoroutine(LockBackButton());
		Invoke("updateQuickIcon", 0.1f);
		Invoke("WaitShowChange", 0.9f);
	}

    /// <summary>
    /// Coroutine that holds isLocked true for one second, so Back is ignored during ChangeSelf's
    /// transition.
    /// </summary>
    IEnumerator LockBackButton(){
        isLocked = true;
        yield return new WaitForSeconds(1f);
        isLocked = false;
    }

	private void WaitShowChange(){
		correspondingView.EnableGenericInterfaceView();
		correspondingView.gameObject.GetComponent<Animator>().SetTrigger("StartAnimation");
	}
    
    /// <summary>
    /// Matches the onCarAnimationComplete signature and ignores its argument; the direct calls pass
    /// 0. It also clears the ChangeTruck watchdog and unsubscribes itself.
    /// </summary>
    private void EnableClick(int currentTransform){
        isChanging = false;
		changeStartTime = 0f;
        TransformController.onCarAnimationComplete -= EnableClick;
		correspondingView.EnableGenericInterfaceClicks();
    }
    
    /// <summary>
    /// One-shot handler that rebuilds the upgrade selectors for the new truck after the old one's
    /// reverse animation ends.
    /// </summary>
    private void ReturnUpgradesPanel(int currentTransform, int oldTransform){
		TransformController.onCarAnimationReverseComplete -= ReturnUpgradesPanel;
		upgradesPrefabManager.InitializePrefab(MenuCarTransformManager.currentTransform);
	}

    /// <summary>
    /// Jumps to the truck whose number follows the underscore in name, e.g. "Truck_2" selects 2. A
    /// non-numeric segment parses to 0. The same panel and skins condition as ChangeTruck applies;
    /// the navigation bar updates run in every case.
    /// </summary>
    public void TruckButtonClicked(string name){
		if(!buyConfirmation || skinsPrefab){
		
        int currentCar = -1;
        int.TryParse(name.Split(new char[1]{'_'})[1], out currentCar);
        if(currentCar==-1)
            Debug.LogError("Redenumeste butonul de currentCar");

        correspondingView.DisableGenericInterfaceClicks();
		
		MenuCarTransformManager.currentTransform = currentCar;
		
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform(MenuCarTransformManager.currentTransform, false);
		ActivateCover();
		TransformController.onCarAnimationComplete += EnableClick;
		
		upgradesPrefabManager.InitializePrefab(MenuCarTransformManager.currentTransform);
		}

		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
		CarUpgrade carUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(MenuCarTransformManager.currentTransform);
		Singleton<MenuController>.Instance
							.navigationBar.GetComponent<NavigationBarScript>()
								.UpdateCurUpgrade(carUpgrade.currentUpgrade, carUpgrade.currentColor, true);
		
    }
    
	#region Cover
	/// <summary>
	/// Exactly one cover is active: the one whose index equals currentTransform. A transform
	/// outside the array leaves every cover hidden.
	/// </summary>
	private void ActivateCover(){
		for(int i=0;i<coverGo.Length;i++){
			if(i != MenuCarTransformManager.currentTransform)
				coverGo[i].SetActive(false);
			else
				coverGo[i].SetActive(true);
		}
	}

	/// <summary>
	/// Disables the view, moves to the next truck through ChangeTruck, and opens the free-upgrade
	/// popup after 3 seconds.
	/// </summary>
	public void ShowUpgradeTutorial(){
        correspondingView.DisableGenericInterfaceView(true);
		Invoke("LoadFreeUpdatePopup", 3.0f);
		ChangeTruck(1);
	}
	
	public void ShowSkinTutorial(){
        correspondingView.DisableGenericInterfaceView(true);
		Invoke("LoadFreeSkinPopup", 3.0f);
	}
	
	private void LoadFreeSkinPopup(){
		LoadPopup(PopupNames.FreeSkin_Popup.ToString(), gameObject);
	}
	
	private void LoadFreeUpdatePopup(){
		LoadPopup(PopupNames.FreeUpgrade_Popup.ToString(), gameObject);
	}
	
	/// <summary>
	/// Clears both tutorial flags on Upgrades2View before restoring the view.
	/// </summary>
	public void ReturnFromTutorial(){

		Upgrades2View.showUpgradesTutorial = false;
		Upgrades2View.showSkinsTutorial = false;
        correspondingView.EnableGenericInterfaceView();
	}
	
	/// <summary>
	/// ReturnView replays the view's start animation; ReturnView1 only re-enables the view.
	/// </summary>
	public void ReturnView(){
        correspondingView.EnableGenericInterfaceView();
		correspondingView.gameObject.GetComponent<Animator>().SetTrigger("StartAnimation");
	}

	public void ReturnView1(){
		correspondingView.EnableGenericInterfaceView();

	}

    /// <summary>
    /// Clears the navigation bar's current-upgrade display. The check covers shutdown, when
    /// MenuController or its navigation bar may already be destroyed.
    /// </summary>
    private void OnDisable(){
		if(Singleton<MenuController>.Instance && Singleton<MenuController>.Instance.navigationBar){
	    	Singleton<MenuController>.Instance
							.navigationBar.GetComponent<NavigationBarScript>()
								.UpdateCurUpgrade(0, 0, false);
		}
    }

	/// <summary>
	/// Watchdog for truck switching: 3 seconds after ChangeTruck set changeStartTime, clicks are
	/// re-enabled even if the animation callback never came. EnableClick resets changeStartTime to
	/// 0, which stops the check.
	/// </summary>
	private void Update(){
		if(isChanging && changeStartTime != 0){
			if(Time.time - changeStartTime>=3.0f){
				Debug.Log("auto!!!!!!!!!!!!!!!");
				EnableClick(0);
			}
		}
	}
	#endregion
}
