/*
 * Drives the in-game HUD. Start launches a coroutine that waits until the LevelController returns
 * a player controller and a time manager, then finds the HUD text meshes and item masks by name
 * and sets loadingComplete, which gates all of Update. Each frame Update redraws the countdown and
 * coin total and opens the pause popup on Escape. The three item buttons spend saved item counts
 * behind a one-second lockout and show timed effects. Collectable, life and car-change events
 * arrive through handlers added in EnableGenericInterfaceView and removed in
 * DisableGenericInterfaceView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// InGameInterfaceView
/// </summary>
public class InGameInterfaceView : GenericInterfaceView {
	
	#region Properties
	/// <summary>
	/// 显示血量
	/// </summary>
	private TextMesh lifeText;
	/// <summary>
	/// 显示金币个数
	/// </summary>
	private TextMesh coinsText;
	/// <summary>
	/// 显示时间
	/// </summary>
	private TextMesh timeText;
	/// <summary>
	/// 英雄类
	/// </summary>
	private ICar playerController;
	/// <summary>
	/// 时间管理类
	/// </summary>
	private TimeManager timeManager;
	/// <summary>
	/// 进入游戏界面加载控制
	/// </summary>
	private bool loadingComplete;
	/// <summary>
	/// 玩家输入方式
	/// </summary>
	PlayerInputView playerInputView;
	/// <summary>
	/// 游戏界面
	/// </summary>
	private InGameInterfaceController inGameInterfaceController;
	/// <summary>
	/// Coin total saved before this level; Update shows it plus LevelController.coinsLocal, so
	/// pickups are displayed without changing the saved total.
	/// </summary>
	public static float totalCoins;//查看值
	private TextMesh item1Text;
	private TextMesh item2Text;
	private TextMesh item3Text;
	private TextMesh powerEffectText;
	private RectMaskEffect item1Mask;	//动画
	private RectMaskEffect item2Mask;	//动画
	private RectMaskEffect item3Mask;	//图片动画mask
	private GameObject effectParent;	//特效路径
	/// <summary>
	/// Latched true by the free-gift check in Update or by OpenFreeGift3, so the Update check fires
	/// only once.
	/// </summary>
	private bool giftIsShow;
	/// <summary>
	/// Per-item lockout flags, held true for one second by ItemCD after a button press.
	/// </summary>
	private bool item1Disable;
	private bool item2Disable;
	private bool item3Disable;
	/// <summary>
	/// Percent bonuses totalled by UpdateEffectText; UpdateEffectTextByItem adds to damage and
	/// speed on top of them.
	/// </summary>
	private float damage;	
	private float speed;
	private float coin;
	private GameObject hpEffect;
	private GameObject timeEffect;
	/// <summary>
	/// damageIsActive keeps a single RemoveDamageIndicator coroutine running, and timeTodestroy is
	/// the time left before it hides the indicator, reset by every new hit.
	/// </summary>
	private bool damageIsActive;
	private float timeTodestroy;
	/// <summary>
	/// Colour of the time text at load, restored whenever more than 5 seconds remain.
	/// </summary>
	private Color timeColor;
	#endregion
	
	#region Methods
	
	public override void Start() {
		base.Start();
		// Initialization runs as a coroutine because the player controller and time manager may
		// not exist yet on the first frame.
		StartCoroutine(InitializeInGameInterfaceView());
	}
	
	private IEnumerator InitializeInGameInterfaceView() {
		playerController = Singleton<LevelController>.Instance.GetPlayerController();
		// Polls once per frame until a controller is returned; yield return true simply waits one
		// frame.
		while(playerController == null) {
			playerController = Singleton<LevelController>.Instance.GetPlayerController();
			yield return true;
		}
		timeManager = Singleton<LevelController>.Instance.GetTimeManager();
		while(timeManager == null) {
			timeManager = Singleton<LevelController>.Instance.GetTimeManager();
			yield return true;
		}
		// Find returns null for a missing name, so renaming any of these scene objects makes the
		// GetComponent call throw and loadingComplete is never set.
		coinsText = GameObject.Find("CoinsText").GetComponent<TextMesh>();
		inGameInterfaceController = gameObject.GetComponent<InGameInterfaceController>();
		totalCoins = Singleton<GameManager>.Instance.GetGameStatus().GetTotalCoins();
		// Per-level XP and coin counters restart at zero, so the coin display starts from the
		// saved total.
		LevelController.xpLocal = 0;
		LevelController.coinsLocal = 0;
		lifeText = GameObject.Find("HealthText").GetComponent<TextMesh>();
		timeText = GameObject.Find("TimeText").GetComponent<TextMesh>();
		timeColor = timeText.color;
		item1Text = GameObject.Find("Item1Num").GetComponent<TextMesh>();
		item2Text = GameObject.Find("Item2Num").GetComponent<TextMesh>();
		item3Text = GameObject.Find("Item3Num").GetComponent<TextMesh>();

		// Only the three item texts found above are needed here, so the counts can be drawn before
		// the masks are fetched.
		UpdateItemCount();
		//进度条效果
		item1Mask = GameObject.Find("IconMask1").GetComponent<RectMaskEffect>();
		item2Mask = GameObject.Find("IconMask2").GetComponent<RectMaskEffect>();
		item3Mask = GameObject.Find("IconMask3").GetComponent<RectMaskEffect>();

		powerEffectText = GameObject.Find("PowerEffectText").GetComponent<TextMesh>();
		effectParent = GameObject.Find("HUDEffect");
		coinsText.text = "0";
        
        
		playerController.InitializePositionForColectables();
		playerInputView = GameObject.Find("Truck").GetComponent<PlayerInputView>();
		playerInputView.InitializeButtonTransform();
		// Set last, after every field that Update reads has been assigned.
		loadingComplete = true;
		UpdateEffectText();
	}
	
	/// <summary>
	/// Pauses the level and opens the free-gift popup with giftPos 3, also latching giftIsShow.
	/// </summary>
	public void OpenFreeGift3() {
		PurchaseManager.giftPos = 3;
        giftIsShow = true;
		Singleton<LevelController>.Instance.PauseGame();
		correspondingController.LoadPopup(PopupNames.FreeGift2_Popup.ToString(), gameObject);
	}

	/// <summary>
	/// 界面显示礼物
	/// </summary>
	/// <param name="value">Value.</param>
	public void OpenGift(string value) {
		// A value outside "1" to "6" matches no case: the game is still paused but no popup opens.
		PurchaseManager.giftPos = 3;
		Singleton<LevelController>.Instance.PauseGame();
		switch(value) {
		case "1":
			correspondingController.LoadPopup(PopupNames.Gift1_Popup.ToString(), gameObject);
			break;
		case "2": 
			correspondingController.LoadPopup(PopupNames.Gift2_Popup.ToString(), gameObject);
			break;
		case "3":
			correspondingController.LoadPopup(PopupNames.Gift3_Popup.ToString(), gameObject);
			break;
		case "4":
			correspondingController.LoadPopup(PopupNames.Gift4_Popup.ToString(), gameObject);
			break;
		case "5":
			correspondingController.LoadPopup(PopupNames.Gift5_Popup.ToString(), gameObject);
			break;
		case "6":
			correspondingController.LoadPopup(PopupNames.Gift6_Popup.ToString(), gameObject);
			break;
		}
	}
	
	/// <summary>
	/// Runs through LevelController.onCarScriptChanged: the collectable handler moves from the old
	/// controller to the new one, so pickups stay counted and the old controller no longer calls
	/// in.
	/// </summary>
	private void CarScriptChanged(GenericCar currentCar) {
		playerController.onObjectColected -= UpdateColectables;
		playerController = Singleton<LevelController>.Instance.GetPlayerController();
		playerController.onObjectColected += UpdateColectables;
		playerController.InitializePositionForColectables();
	}
	
	/// <summary>
	/// Coins add 1 to coinsLocal, artefacts add 100 XP and play a sound, and time bonuses pass -10
	/// to the time manager.
	/// </summary>
	private void UpdateColectables(Colectables colectedObject) {
		if(colectedObject == Colectables.Coins) {
			LevelController.coinsLocal++;
		}
		if(colectedObject == Colectables.Artefact) {
			LevelController.xpLocal += 100;
			//碰撞经验球音效
			Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Collect_Experience,false);
		}
		if(colectedObject == Colectables.TimeBonus) {
			timeManager.UpdateTime(-10);
		}
	}
	
	
	
	public override void Update() {
		base.Update();
		if(loadingComplete) {
            // Escape pauses only while no TimeCounter clone exists; the menu button in
            // PerformClickActions uses the same check.
            if (Input.GetKeyDown(KeyCode.Escape) && !GameObject.Find("TimeCounter(Clone)"))
            {
				Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonPause,false); 
				Singleton<LevelController>.Instance.PauseGame();
				correspondingController.LoadPopup(PopupNames.InGameMenu_Popup.ToString(), gameObject);
			}
			//免费礼包
			if(timeManager.GetStartTime() - timeManager.GetFloatTime() >= 15 && !giftIsShow && Singleton<GameManager>.Instance.GetGameStatus().savedProperties.currentNumber != 0) {
				giftIsShow = true;
			}

			
			// At zero or below the text is pinned to 00:00 and OutOfTime is called on every frame
			// this holds; at 5 or below the text turns red.
			if(timeManager.GetFloatTime() <= 0) {
				timeText.text = "00:00";
				Singleton<LevelController>.Instance.OutOfTime();
			} else if(timeManager.GetFloatTime() <= 5) {
				timeText.color = Color.red;
				timeText.text = timeManager.GetFormatedTime();
			} else {
				timeText.color = timeColor;
				timeText.text = timeManager.GetFormatedTime();
			}
			// E.g. a saved total of 250 with 7 coins picked up this level shows 257.
			coinsText.text = (totalCoins + LevelController.coinsLocal).ToString();
		}
	}
	
	public override void EnableGenericInterfaceView() {
		DebugMessages.Write("EnableGenericInterfaceView" + gameObject.name);
		// Handlers are added only while viewIsEnabled is false, so repeated enables do not
		// subscribe twice; playerController and lifeText must already be assigned by the
		// initialization coroutine.
		if(!viewIsEnabled) {
			GenericCar.onLifeChanged += UpdateLife;
			playerController.onObjectColected += UpdateColectables;
			LevelController.onCarScriptChanged += CarScriptChanged;
			lifeText.text = Mathf.Round(LevelController.carLife).ToString();
		}
		base.EnableGenericInterfaceView();
		
	}

	public override void DisableGenericInterfaceView (bool needReverseAnimation = true)
	{
		DebugMessages.Write("DisableGenericInterfaceView" + gameObject.name);
		// Removes the handlers unconditionally, since removing a handler that was never added
		// leaves a C# event unchanged; the base call always receives true.
		GenericCar.onLifeChanged -= UpdateLife;
		playerController.onObjectColected -= UpdateColectables;
		LevelController.onCarScriptChanged -= CarScriptChanged;
		base.DisableGenericInterfaceView(true);
	}
	
	public override void PerformClickActions(GameObject button) {
		base.PerformClickActions(button);
		if(button.name == AllButtons.MenuButton_InGameInterface.ToString()) {
			if(!GameObject.Find("TimeCounter(Clone)")){
				Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonPause,false);
				Singleton<LevelController>.Instance.PauseGame();
				correspondingController.LoadPopup(PopupNames.InGameMenu_Popup.ToString(), gameObject);
			}
		}
		
		// Each item button follows one pattern: if unlocked, start the ItemCD lockout, otherwise
		// return; then return while the level is counting; then spend one saved count, save,
		// redraw the counts and start the mask effect. The lockout starts even when counting or a
		// zero count blocks the use.
		if(button.name == AllButtons.InGameItem1.ToString()) {
			if(!item1Disable){
				StartCoroutine(ItemCD(1));
			}else{
				return;
			}
			if(Singleton<LevelController>.Instance.isCounting){
				return;
			}

            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount > 0)
            {
				Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount --;
				Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
				UpdateItemCount();
				item1Mask.StartMaskEffect();
				// Damage and speed rates stay at 1.2 until ShowPowerUpEffect ends; both named
				// coroutines are stopped and UpdateEffectText resets the totals first, so a second
				// use restarts the countdown without adding another 20 on top.
				ItemManager.damageRate = 1.2f;
				ItemManager.speedRate = 1.2f;
				StopCoroutine("ShowPowerUpEffect");
				StopCoroutine("UpdateEffectTextByItem");
				UpdateEffectText();
				StartCoroutine("ShowPowerUpEffect");
			}else{
			}
		}
		if(button.name == AllButtons.InGameItem2.ToString()) {
			if(!item2Disable){
				StartCoroutine(ItemCD(2));
			}else{
				return;
			}
			if(Singleton<LevelController>.Instance.isCounting){
				return;
			}
			if(Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount > 0){
				Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount -- ;
				Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
				UpdateItemCount();
				item2Mask.StartMaskEffect();
				// Repair passes a negative repairHp to ApplyDamage, then redraws the life text
				// from LevelController.carLife.
				Singleton<LevelController>.Instance.GetPlayerController().ApplyDamage(-ItemManager.repairHp);
				lifeText.text = Mathf.Round(LevelController.carLife).ToString();
				ShowHpUpEffect();
			}else{
			}
		}
		
		if(button.name == AllButtons.InGameItem3.ToString()) {
			if(!item3Disable){
				StartCoroutine(ItemCD(3));
			}else{
				return;
			}
			if(Singleton<LevelController>.Instance.isCounting){
				return;
			}
            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount > 0) 
            {
				StartCoroutine(ItemCD(3));
				Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount -- ;
				Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
				UpdateItemCount();
				item3Mask.StartMaskEffect();
				// Passes ItemManager.addTime to the time manager and shows the floating time
				// effect.
				timeManager.UpdateTime(ItemManager.addTime);
				ShowAddTimeEffect();
			}else{
			}
		}
	}
	
	/// <summary>
	/// Counts are read directly from the saved properties, so call this after every change to
	/// propPowerCount, propMaintainCount or propTimeCount.
	/// </summary>
	public void UpdateItemCount() {

		item1Text.text = "x" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount;
		item2Text.text = "x" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount;
		item3Text.text = "x" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount;
	}
	
	/// <summary>
	/// Locks one item button for one second; an index other than 1 to 3 sets no flag and only
	/// waits.
	/// </summary>
	private IEnumerator ItemCD(int i){
		switch(i){
		case 1:
			item1Disable = true;
			break;
		case 2:
			item2Disable = true;
			break;
		case 3:
			item3Disable = true;
			break;
		}
		yield return new WaitForSeconds(1);
		switch(i){
		case 1:
			item1Disable = false;
			break;
		case 2:
			item2Disable = false;
			break;
		case 3:
			item3Disable = false;
			break;
		}
	}

	private IEnumerator ShowPowerUpEffect () {
		// Rates are restored only after the countdown finishes; if this coroutine is stopped early
		// they keep the last values set.
		yield return StartCoroutine("UpdateEffectTextByItem");
		OnPowerUpCompleteTween();
	}

	/// <summary>
	/// Each ItemManager effect field not equal to 1 adds a fixed percent, e.g. skin9effect and
	/// vipeffect1 active give damage 20 + 10 = 30. Totals of zero are left out, so with no active
	/// effects the text is empty.
	/// </summary>
	public void UpdateEffectText(){
		string effects = string.Empty;
		damage = 0;
		if(ItemManager.skin9effect !=1){
			damage += 20;
		}
		if(ItemManager.skin13effect1 !=1){
			damage += 15;
		}
		if(ItemManager.vipeffect1 !=1){
			damage += 10;
		}
		
		speed = 0;
		if(ItemManager.skin10effect !=1){
			speed += 20;
		}
		if(ItemManager.skin13effect2 !=1){
			speed += 15;
		}
		if(ItemManager.vipeffect2 !=1){
			speed += 10;
		}
		
		coin = 0;
		if(ItemManager.skin11effect !=1){
			coin += 30;
		}
		if(ItemManager.skin13effect3 !=1){
			coin += 20;
		}		
		if(ItemManager.vipeffect3 !=1){
			coin += 20;
		}
		if(damage != 0){
			effects += "伤害+"+ damage + "% ";
		}
		if(speed != 0){
			effects += "速度+" + speed + "% ";
		}
		if(coin != 0){
			effects += "金币+" + coin + "% ";
		}
		powerEffectText.text = effects;
	}
	
	/// <summary>
	/// Adds 20 to the current damage and speed totals, so UpdateEffectText must have run first; a
	/// base damage of 30 shows 50. The loop shows 10 down to 0 seconds, one per second, about 11
	/// seconds in all, then restores the base text.
	/// </summary>
	public IEnumerator UpdateEffectTextByItem(){
		string effects = string.Empty;
		damage += 20;
		speed += 20;
		if(damage != 0){
			effects += "伤害+"+ damage + "% ";
		}
		if(speed != 0){
			effects += "速度+" + speed + "% ";
		}
		if(coin != 0){
			effects += "金币+" + coin + "% ";
		}
		int time = 10; 
	
		while(true){
			powerEffectText.text = effects + " 剩余" + time + "s" ;
			time--;
			yield return new WaitForSeconds(1);
			if(time<0){
				break;
			}
		}
		UpdateEffectText();
	}
	/// <summary>
	/// 加血效果
	/// </summary>
	private void ShowHpUpEffect(){
		// Spawns the effect at the local origin of the HUDEffect object, then moves and fades it;
		// the move tween names OnHpUpCompleteTween on this gameObject as its completion callback,
		// which destroys it.
		hpEffect = Instantiate(Resources.Load<GameObject>("Effects/HpEffect"),Vector3.zero,Quaternion.identity)as GameObject;
		hpEffect.transform.parent = effectParent.transform;
		hpEffect.transform.localPosition = Vector3.zero;
		hpEffect.transform.localScale = Vector3.one;
		
		Singleton<GameManager>.Instance.GetTweenAnimationManager().MakeTween (MoveTween.MoveTo, hpEffect , 0 , 0.7f , 0, 2f, iTween.EaseType.linear ,true, "OnHpUpCompleteTween", gameObject );
		Singleton<GameManager>.Instance.GetTweenAnimationManager().MakeTween (FadeTween.FadeTo , hpEffect , 0 , 2 , iTween.EaseType.linear , "OnCompleteTween" );
	}
	/// <summary>
	/// 加时效果
	/// </summary>
	private void ShowAddTimeEffect(){
		// Mirrors ShowHpUpEffect for the time effect, with OnAddTimeCompleteTween as the
		// completion callback.
		timeEffect = Instantiate(Resources.Load<GameObject>("Effects/TimeEffect"),Vector3.zero,Quaternion.identity)as GameObject;
		timeEffect.transform.parent = effectParent.transform;
		timeEffect.transform.localPosition = Vector3.zero;
		timeEffect.transform.localScale = Vector3.one;
		Singleton<GameManager>.Instance.GetTweenAnimationManager().MakeTween (MoveTween.MoveTo, timeEffect , 0 , 0.7f , 0, 2f, iTween.EaseType.linear , true, "OnAddTimeCompleteTween", gameObject );
		Singleton<GameManager>.Instance.GetTweenAnimationManager().MakeTween (FadeTween.FadeTo , timeEffect , 0 , 2 , iTween.EaseType.linear, "OnCompleteTween" );
	}
	
	
	
	/// <summary>
	/// Resets the power item multipliers to their neutral value of 1.
	/// </summary>
	private void OnPowerUpCompleteTween(){
		ItemManager.damageRate = 1f;
		ItemManager.speedRate = 1f;
	}
	private void OnHpUpCompleteTween(){
		// Skips Destroy when nothing is stored or the effect is already gone, since Unity treats
		// destroyed objects as equal to null.
		if(hpEffect != null){
			Destroy(hpEffect);
		}
	}
	private void OnAddTimeCompleteTween(){
		if(timeEffect != null){
			Destroy(timeEffect);
		}
	}
	
	/// <summary>
	/// A drop (up false) resets the 0.5 second timer and shows the damage indicator if it is not
	/// already on, so repeated hits only extend the timer; life at or below zero displays as 0.
	/// </summary>
	private void UpdateLife(float currentLife, bool up) {
		if(up == false){
			timeTodestroy = 0.5f;
			if(!damageIsActive) {
				inGameInterfaceController.damageIndicator.SetActive(true);
				damageIsActive = true;
				StartCoroutine(RemoveDamageIndicator());
			}      
		}
		if(currentLife > 0) {
			lifeText.text = Mathf.Round(currentLife).ToString();
		} else {
			lifeText.text = "0";
		}
	}
	
	private IEnumerator RemoveDamageIndicator() {
		// Counts down by frame time, so a hit during the countdown, which resets timeTodestroy,
		// keeps the indicator on longer.
		while(timeTodestroy > 0)
		{
			timeTodestroy -= Time.deltaTime;
			yield return true;
        }
		damageIsActive = false;
		inGameInterfaceController.damageIndicator.SetActive(false);
	}
	#endregion
}
