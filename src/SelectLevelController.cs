/*
 * Drives a three-step level picker on a rotating 3D platform: the player turns a ring of packs,
 * taps one to reach a ring of worlds, then taps a level to open a popup and start that level's
 * scene. The step array and the currentPack, currentWorld and currentLevel counters record where
 * the player is. RotateLeft and RotateRight tween a platform and advance the wrapped counter, and
 * they name TweenComplete as the tween's callback, which refreshes the path and the visible slots.
 * PerformButtonDownActions3D, ScreenTouchEvent and ReleaseTouch together tell a swipe from a tap.
 * Update watches the platform animator and re-enables the controls once each animation state has
 * played through.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectLevelController : GenericMenuInterfaceController {

	/// <summary>
	/// Names the three positions of the step array; only the entry for the screen in use is meant
	/// to be true.
	/// </summary>
	public enum ActiveStep {
		pack,
		world,
		level
	}
	
    /// <summary>
    /// Index of the pack whose collider UnLockSelf re-enables through resetWorld; ReturnView sets
    /// it back to 0.
    /// </summary>
    public int packId = 0;
	/// <summary>
	/// Both arrows are hidden on the level popup and shown on the pack and world rings by
	/// EnableSelectLevelController and its delayed variant.
	/// </summary>
	public GameObject arrow1;
	public GameObject arrow2;
    /// <summary>
    /// Start hides this object, and Update shows it only while the animator is in the level popup
    /// state.
    /// </summary>
    public GameObject startgame;
    protected IInput inputManager;
    [HideInInspector]
    public SelectLevelView selectLevelView;


	/// <summary>
	/// When true, the world-step controls stay disabled and Update loads the story popup once the
	/// world animation ends; EnableViewInterface clears it.
	/// </summary>
	bool showStory = false;

	GameObject platform1ToRotate;
    GameObject platform2ToRotate;

    GameObject popupToRotate;
	Animator roundPlatformAnimator;
    ITweenAnimation tween;
    IMultilanguage textManager;

	Camera activeCamera;

	/// <summary>
	/// World-space positions from the GUI camera; the initial one is taken on the first touch event
	/// after a press and compared with the latest one on release.
	/// </summary>
	private Vector3 mousePosition;
	private Vector3 mouseInitialPosition;

	/// <summary>
	/// Set by a press on a pack, world, level or the round projection, and cleared on release or
	/// after a transition; ScreenTouchEvent records positions only while it is set.
	/// </summary>
	private bool slidePressed;
	private bool firstPosition;
	/// <summary>
	/// Set by any recorded touch movement, so ReleaseTouch checks for a swipe or a tap only if the
	/// finger reported a position while pressed.
	/// </summary>
	private bool isSlide;
	/// <summary>
	/// Horizontal dead zone in world units: the finger must move more than 0.1 for a swipe; within
	/// it, a release on a pack counts as a tap.
	/// </summary>
	private float offsetSlide = 0.1f;

	/// <summary>
	/// These counters are 1-based on screen; every lookup into gameStatus.AllPacks and the scene
	/// name subtracts 1.
	/// </summary>
	private int currentPack;
	private int currentWorld;
	private int currentLevel;

    /// <summary>
    /// Indexed by ActiveStep; each place in this class that sets it makes exactly one entry true.
    /// </summary>
    internal bool[] step = new bool[3];
	private int numberOfWorlds;
    private int numberOfPacks;

	/// <summary>
	/// True when the press started on a world or pack collider and false when it started on a
	/// level, so ReleaseTouch opens a level only for a press that began on a level.
	/// </summary>
	private bool isMoving;
    public  bool isCurrentLevel;
    private bool viewIsEnabled;

    /// <summary>
    /// Each flag makes its block in Update run once per entry into its animator state; entering one
    /// state clears the other two.
    /// </summary>
    private bool packIsActive;
    private bool worldIsActive;
    private bool levelIsActive;

    /// <summary>
    /// The 1-based pack of the last playable level; both branches of the initializer end with it
    /// equal to the stored pack index plus one. A tap on this pack resumes at the stored world,
    /// while any other pack starts at world 0.
    /// </summary>
    private int initialPack;
    
    private GameStatus gameStatus;
    LevelSelectObjects levelSelectObjects;

    /// <summary>
    /// Default tints restored by CheckWorldStatus for worlds and levels that are neither locked nor
    /// done.
    /// </summary>
    Color initialColorPack;
    Color initialColorWorld;
    Color initialColorLevel;

    /// <summary>
    /// Rotation step per slot, one fifth for the five packs and one third for the three worlds. The
    /// same values divide the tween amount back into a slot count for ActivatePackObjects and
    /// ActivateWorldObjects.
    /// </summary>
    private float anglePack = 1.0f/5;
    private float angleWorld = 1.0f/3;


    /// <summary>
    /// The last playable level from GameStatus.DetermineLastPlayableLevel; its pack, world and
    /// level fields are 0-based.
    /// </summary>
    CurrentLevelProperties currentLevelPropetries;

    /// Propretati pentru cumpararea itemilor
    public TextMesh item1Price;
    public TextMesh item2Price;
    public TextMesh item3Price;
    /// End propretati
	public override void Start()
	{
        base.Start();
        // Green for pack and world text and white for level icons.
        initialColorPack = new Color(0.0f,1.0f,0.129f,1.0f);
        initialColorWorld = new Color(0.0f, 1.0f, 0.129f, 1.0f);
        initialColorLevel = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		// Registers this component with the menu controller so other menu code can reach it.
		Singleton<MenuController>.Instance.selectLevelController = GetComponent<SelectLevelController>();

        selectLevelView = gameObject.AddComponent<SelectLevelView>();
        // The view is added at run time, so it shows the item counts on the texts the screen wires here.
        selectLevelView.item1Num = item1Price;
        selectLevelView.item2Num = item2Price;
        selectLevelView.item3Num = item3Price;
		// Wrap limits for the counters in RotateLeft and RotateRight: moving past the last item
		// returns to 1, and moving below 1 goes to the last.
		numberOfWorlds = 3;
        numberOfPacks = 5;

		isCurrentLevel = false;
        isMoving = false;
        isSlide = false;
        firstPosition = false;
        slidePressed = false;
		
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().ChangeInterfaceName(TextIds.nameSelectLevel_id, true);

        StartCoroutine(InitializeSelectLevelController());

        // Stays hidden until the animator reaches the level popup state.
        startgame.SetActive(false);
    }

    bool isBack = false;


    //Setam lista cu boolean pentru a stii unde ne aflam -- Pack sau --World sau -- Level
    //Rotim la pozitia la care ne aflam in functie de gameStatus.showPack -
    //Verificam starea fiecarui pack sau world cea de blocat sau completat --( CHECK )
    //Activam objectele care putem vedea teblul sau palatforma -- ( Activate Pack or World )
    IEnumerator InitializeSelectLevelController()
    {
        // The managers may not exist yet, so each is polled once a frame until it is non-null;
        // later steps call all three.
        tween = Singleton<GameManager>.Instance.GetTweenAnimationManager();
        while(tween == null)
        {
            tween = Singleton<GameManager>.Instance.GetTweenAnimationManager();
            yield return null;
        }
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        while (inputManager == null)
        {
            inputManager = Singleton<GameManager>.Instance.GetInputManager();
            yield return null;
        }
        textManager = Singleton<GameManager>.Instance.GetTextmanager();
        while(textManager == null)
        {
            textManager = Singleton<GameManager>.Instance.GetTextmanager();
            yield return null;
        }

        // Looked up once with no wait, unlike the cylinders below, so the RoundPlatform object
        // must already be in the scene.
        roundPlatformAnimator = GameObject.Find("RoundPlatform").GetComponent<Animator>();

        gameStatus = Singleton<GameManager>.Instance.GetGameStatus();
        currentLevelPropetries = gameStatus.DetermineLastPlayableLevel();


        Singleton<GameManager>.Instance.GetSoundManager().AddLoopSound(SoundNames.LS_Music, true, true);
		
        levelSelectObjects = roundPlatformAnimator.gameObject.GetComponent<LevelSelectObjects>();
        levelSelectObjects.SetNames();

        // With showPack false the screen opens straight on the world ring of the pack that holds
        // the last playable level; otherwise it opens on the pack ring.
        if (gameStatus.showPack == false)
        {      
            platform2ToRotate = GameObject.Find("Cylinder2ToRotate");
            while (platform2ToRotate == null)
            {
                platform2ToRotate = GameObject.Find("Cylinder2ToRotate");
                yield return null;
            }

            step[(int)ActiveStep.pack] = false;
            step[(int)ActiveStep.world] = true;
            step[(int)ActiveStep.level] = false;

    		// The pack stays as saved plus one because RotateRight changes only the world counter
    		// at this step, while the world stays 0-based because RotateRight increments it. For
    		// example, saved world 1 becomes world 2 after the rotation by one third.
    		currentPack = currentLevelPropetries.currentPack + 1;
            initialPack = currentPack;

    		currentWorld = currentLevelPropetries.currentWorld;
    		currentLevel = currentLevelPropetries.currentLevel + 1;
            CheckWorldStatus();
            // Rotates by the saved world index; RotateRight then increments currentWorld and shows
            // that world and its neighbour.
            RotateRight(platform2ToRotate, currentWorld * angleWorld);

        }
        else
        {
            // Both counters are kept 0-based here because RotateRight at the pack step increments
            // currentPack, so initialPack is set to the value currentPack reaches after that call.
            currentPack = currentLevelPropetries.currentPack;
            initialPack = currentPack + 1;

            currentWorld = currentLevelPropetries.currentWorld;
            currentLevel = currentLevelPropetries.currentLevel + 1;
            CheckPackStatus();
            platform1ToRotate = GameObject.Find("Cylinder1ToRotate");
            while (platform1ToRotate == null)
            {
                platform1ToRotate = GameObject.Find("Cylinder1ToRotate");
                yield return null;
            }
            // Clears any earlier rotation so the following turn by currentPack steps lands on the
            // saved pack.
            platform1ToRotate.transform.localEulerAngles = Vector3.zero;

            
            step[(int)ActiveStep.pack] = true;
            step[(int)ActiveStep.world] = false;
            step[(int)ActiveStep.level] = false;
            RotateRight(platform1ToRotate, currentPack * anglePack);
           
        }



        // For the first pack the story flag is read from the saved properties and then cleared
        // there, so the story shows only on that visit; other packs use the session flag in
        // gameStatus.
        if(currentLevelPropetries.currentPack == 0)
        {
            showStory = gameStatus.savedProperties.showStory[0];
            gameStatus.savedProperties.showStory[0] = false;
        }
        else
        {
            showStory = gameStatus.showStory;
        }
        
    }

    /// <summary>
    /// Clears the story flag locally and in gameStatus before the base class enables the view, so
    /// EnableSelectLevelController no longer holds the world controls back.
    /// </summary>
    public override void EnableViewInterface(Object parent)
    {
		showStory = false;
        gameStatus.showStory = showStory;
        base.EnableViewInterface(parent);
    }
	
    void OnDisable()
	{
		DisableSelectLevelController();
	}


	/// <summary>
	/// Polls the platform animator each frame. When a state's normalizedTime passes 1, its first
	/// loop has ended, and the path text and controls are switched once for that step.
	/// </summary>
	void Update()
	{
        if(roundPlatformAnimator)
        {
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_Cylinder1"))
            {
                // Done once per entry into the pack state: the path shows only the pack name and
                // the view is enabled.
                if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && packIsActive == false)
                {
                    packIsActive = true;
                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdatePath(textManager.GetText("pack" + currentPack + "Name_id"));
                    worldIsActive = false;
                    levelIsActive = false;
                    EnableSelectLevelController();
                    correspondingView.EnableGenericInterfaceView();
                }
                startgame.SetActive(false);
            }
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_CylinderNo2"))
            {
                if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && worldIsActive == false)
                {
                    isBack = true;
                    worldIsActive = true;

                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdatePath(textManager.GetText("pack" + currentPack + "Name_id") + " / 章节 " + currentWorld);
                    packIsActive = false;
                    levelIsActive = false;
                    EnableSelectLevelController();
                  

                    // The world controls stay disabled in this case, and the story popup is loaded
                    // with this object as its parent.
                    if (showStory == true)
                    {
                        Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.StoryTelling_Popup.ToString(), gameObject);
                    }
                }
                startgame.SetActive(false);
            }
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_CylinderNo2_PopUp"))
            {
                if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && levelIsActive == false)
                {
                    worldIsActive = false;
                    packIsActive = false;
                    levelIsActive = true;
                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdatePath(textManager.GetText("pack" + currentPack + "Name_id") + " / 章节 " + currentWorld + " / " + textManager.GetText(TextIds.level_id.ToString()) + " " + currentLevel);
                    EnableSelectLevelController();
                    correspondingView.EnableGenericInterfaceView();
                }
                // Shown on every frame the animator stays in the popup state; the other two states
                // hide it.
                startgame.SetActive(true);
            }
        }        
	}

	
	public void DisableSelectLevelController()
	{
        correspondingView.DisableGenericInterfaceView(true);
	}
	
	/// <summary>
	/// Arrows are hidden on the level popup and shown on the rings. The view is enabled unless the
	/// world step is active with a story pending.
	/// </summary>
	public void EnableSelectLevelController()
	{
        if(levelIsActive)
        {
            arrow1.SetActive(false);
            arrow2.SetActive(false);
        }
        else
        {
            arrow1.SetActive(true);
            arrow2.SetActive(true);
        }

        // Holds the view disabled at the world step while showStory is true;
        // EnableSelectLevelControllerDelay enables it without this check.
        if (step[(int)ActiveStep.world] == false || showStory == false)
        {
            correspondingView.EnableGenericInterfaceView();
        }
    }
	
    public void EnableSelectLevelControllerYield()
    {
        StartCoroutine(EnableSelectLevelControllerDelay());
    }

	/// <summary>
	/// Waits half a second, then sets the arrows as EnableSelectLevelController does and enables
	/// the view regardless of showStory.
	/// </summary>
	public IEnumerator EnableSelectLevelControllerDelay()
	{
        yield return new WaitForSeconds(0.5f);

        if (levelIsActive)
        {
            arrow1.SetActive(false);
            arrow2.SetActive(false);
        }
        else
        {
            arrow1.SetActive(true);
            arrow2.SetActive(true);
        }

        correspondingView.EnableGenericInterfaceView();
    }

    void ResetAll()
    {
        packIsActive = false;
        worldIsActive = false;
        levelIsActive = false;
    }

    /// <summary>
    /// Handles a press by object name. Pack, world and level presses arm slide tracking, a level
    /// press also stores the level number, and the three item buttons each buy five of one kind for
    /// 5 coins.
    /// </summary>
    public void PerformButtonDownActions3D(Object button)
    {
        if (button.name.Contains("World_"))
        {
            slidePressed = true;
            isMoving = true;
        }

		if (button.name.Contains("Pack"))
        {
            slidePressed = true;
            isMoving = true;
        }

        if (button.name == "RoundProjection")
        {
            slidePressed = true;
        }

        // Takes the text after the first underscore as the 1-based level number, so a button named
        // Level_4 gives currentLevel 4 and MakeTransition2 reads levels[3].
        if (button.name.Contains("Level_"))
        {
            slidePressed = true;
            isMoving = false;
            int.TryParse(button.name.Split('_')[1], out currentLevel);
			if(currentLevel == -1)
				Debug.LogError("Redenumeste butonul de currentLevel");
        }

        if (button.name == "CurrentLevel")
        {
            isCurrentLevel = true;
        }

        // With fewer than 5 coins, a click sounds, the view is disabled and the not-enough-coins
        // popup opens. Otherwise 5 coins are spent, the count rises by 5, the status is saved and
        // both the navigation bar and the item texts are refreshed.
        if (button.name == "Item1")
        {
            if (gameStatus.GetTotalCoins() < 5)
            {
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small, false);
                correspondingView.DisableGenericInterfaceView(false);
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.CoinNotEnough_Popup.ToString(), gameObject);
            }
            else
            {
                gameStatus.BuyWithCoins(5);
                Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
                Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                selectLevelView.UpdateItemCount();
            }
        }
        if (button.name == "Item2")
        {
            if (gameStatus.GetTotalCoins() < 5)
            {
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small, false);
                correspondingView.DisableGenericInterfaceView(false);
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.CoinNotEnough_Popup.ToString(), gameObject);
            }
            else
            {
                gameStatus.BuyWithCoins(5);
                Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
                Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount += 5;
                Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                selectLevelView.UpdateItemCount();
            }
        }
        if (button.name == "Item3")
        {
            if (gameStatus.GetTotalCoins() < 5)
            {
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small, false);
                correspondingView.DisableGenericInterfaceView(false);
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.CoinNotEnough_Popup.ToString(), gameObject);
            }
            else
            {
                gameStatus.BuyWithCoins(5);
                Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(true);
                Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount += 5;
                Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                selectLevelView.UpdateItemCount();
            }
        }
    }

    /// <summary>
    /// Records touch positions only while a press is armed. The first call after a press fixes the
    /// starting point; each later call updates the current point.
    /// </summary>
    public void ScreenTouchEvent(Vector2 position)
    {
        if (slidePressed == true)
        {
            isSlide = true;
            mousePosition = GeneralFunctions.ScreenToWorld(position, CameraManagerGlobal.guiCamera);
            if (firstPosition == false)
            {
                mouseInitialPosition = mousePosition;
                firstPosition = true;
            }
        }
    }

    public void ActivatePacks()
    {
        if(step[(int)ActiveStep.pack])
        {    
            GetPlatform1ToRotate();
            CheckPackStatus();
            StartCoroutine(InitialRotatePack());

        }
    }

    private void GetPlatform1ToRotate()
    {
        if (platform1ToRotate == null)
        {
            platform1ToRotate = GameObject.Find("Cylinder1ToRotate");
        }
    }

    private void GetPlatform2ToRotate()
    {
        if (platform2ToRotate == null)
        {
            platform2ToRotate = GameObject.Find("Cylinder2ToRotate");
        }
    }
    /// <summary>
    /// Ends a press and decides what it did: a drag past offsetSlide turns the active ring one
    /// slot, a release on a pack inside the dead zone opens that pack's worlds, and a release on a
    /// level or the current-level button moves on to the next step.
    /// </summary>
    public void ReleaseTouch(Object button)
    {
        slidePressed = false;
        firstPosition = false;
        EnableSelectLevelController();

        if (isSlide == true)
        {
            // Dragging left turns the ring right. For example, a start at x 2.0 and an end at 1.8
            // is past 2.0 - 0.1, so the active platform rotates one slot right.
            if (mousePosition.x < mouseInitialPosition.x - offsetSlide)
            {       
                if (step[(int)ActiveStep.pack])
                {
                    GetPlatform1ToRotate();
                    RotateRight(platform1ToRotate, anglePack);
                }

                if (step[(int)ActiveStep.world])
                {
                    GetPlatform2ToRotate();
                    RotateRight(platform2ToRotate, angleWorld);
                }
                
                isSlide = false;
            }
            // Dragging right by more than offsetSlide turns the active ring left.
            if (mousePosition.x > mouseInitialPosition.x + offsetSlide)
            {
                if (step[(int)ActiveStep.pack])
                {
                    GetPlatform1ToRotate();
                    RotateLeft(platform1ToRotate, anglePack);
                }

                if (step[(int)ActiveStep.world])
                {
                    GetPlatform2ToRotate();
                    RotateLeft(platform2ToRotate, angleWorld);
                }
                
                isSlide = false;
            }
            // A release on a pack with the finger still inside the dead zone counts as a tap on
            // that pack.
            if (button.name.Contains("Pack_") && mousePosition.x < mouseInitialPosition.x + offsetSlide &&
                mousePosition.x > mouseInitialPosition.x - offsetSlide)
            {
                if (step[(int)ActiveStep.pack])
                {
                    // Resumes at the saved world only for the pack holding the last playable
                    // level; any other pack starts at world 0, which InitialRotateWorld turns into
                    // world 1.
                    if (initialPack != currentPack)
                    {
                        currentWorld = 0;
                    }
                    else
                    {
                        currentWorld = currentLevelPropetries.currentWorld;
                    }
                    PackToWorldTransition();
                    DisableSelectLevelController();
                    CheckWorldStatus();
                    GetPlatform2ToRotate();
                    StartCoroutine(InitialRotateWorld());
                }

                isSlide = false;
            }
        }

        // Opens the level popup only at the world step, and only when the press did not start on a
        // world or pack collider.
        if (step[(int)ActiveStep.world] && !isMoving)
        {
            if (button.name.Contains("Level_"))
            {
                WorldToLevelTransition();
                DisableSelectLevelController();
            }
        }

        // At the level step the current-level button starts play. showPack is cleared so the next
        // visit opens on the world ring, and the choice is saved.
        if (isCurrentLevel)
        {
            if (step[(int)ActiveStep.level])
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.Play.ToString());
                DisableSelectLevelController();

                gameStatus.showPack = false;
                // Builds a 0-based scene name: pack 1, world 2, level 3 give Pack0_World1_Level2.
                // The same name is stored in GameStatus.currentLevel and loaded.
                GameStatus.currentLevel = "Pack" + (currentPack - 1) + "_World" + (currentWorld - 1) + "_Level" + (currentLevel - 1);
                // Detaches this handler from the input manager before the scene load, so later
                // releases no longer reach this method.
                inputManager.onButtonUp -= ReleaseTouch;
                LoadNewScene("Pack" + (currentPack - 1) + "_World" + (currentWorld - 1) + "_Level" + (currentLevel - 1), true, LoadingDirection.Default);
                gameStatus.SetCurrentLevel(currentPack - 1, currentWorld - 1, currentLevel - 1);

                gameStatus.SaveGameStatus();

                
            }
            
        }
    }

    /// <summary>
    /// Waits for the world cylinder to exist, clears its rotation, then turns it by currentWorld
    /// slots. RotateRight increments the counter, so world 0 becomes world 1 with no turn.
    /// </summary>
    IEnumerator InitialRotateWorld()
    {
        while (platform2ToRotate == null)
        {
            GetPlatform2ToRotate();
            yield return null;
        }
        platform2ToRotate.transform.localEulerAngles = Vector3.zero;
        RotateRight(platform2ToRotate, currentWorld * angleWorld);
    }

    /// <summary>
    /// Resets the pack ring to its start: the rotation is zeroed, currentPack is set to 0 and
    /// showPack is set. RotateRight then turns by 0 and increments the counter to pack 1.
    /// </summary>
    IEnumerator InitialRotatePack()
    {
        while (platform1ToRotate == null)
        {
            GetPlatform1ToRotate();
            yield return null;
        }
        platform1ToRotate.transform.localEulerAngles = Vector3.zero;
        currentPack = 0;
        gameStatus.showPack = true;
        RotateRight(platform1ToRotate, currentPack * angleWorld);
    }
    /// <summary>
    /// Handles the on-screen arrow buttons by name: previous turns the active ring left, and next
    /// turns it right.
    /// </summary>
    public void RotateSlides(string button)
    {
        if (button == "PreviousWorldButton_LevelSelect")
        {
            if (step[(int)ActiveStep.pack])
            {
                GetPlatform1ToRotate();
                RotateLeft(platform1ToRotate, anglePack);
            }

            if (step[(int)ActiveStep.world])
            {
                GetPlatform2ToRotate();
                RotateLeft(platform2ToRotate, angleWorld);
            }

        }
        if (button == "NextWorldButton_LevelSelect")
        {
            if (step[(int)ActiveStep.pack])
            {
                GetPlatform1ToRotate();
                RotateRight(platform1ToRotate, anglePack);
            }

            if (step[(int)ActiveStep.world])
            {
                GetPlatform2ToRotate();
                RotateRight(platform2ToRotate, angleWorld);
            }
        }
    }

    /// <summary>
    /// Plays the panel sound, disables the view and tweens the platform back by angle. It then
    /// decrements the active counter, wrapping below 1 to the last item, and shows the arriving
    /// slot and the one being left.
    /// </summary>
    public void RotateLeft(GameObject objectToRotate, float angle)
    {
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.LS_RotatePanel, false);
        DisableSelectLevelController();

        // The tween names TweenComplete with this object as its target, and TweenComplete
        // re-enables the controls after the 0.3-second linear turn.
        tween.MakeTween(MoveTween.RotateBy, objectToRotate, 0.0f, -angle, 0.0f, 0.3f, iTween.EaseType.linear, false, "TweenComplete", gameObject, 0.0f, string.Empty);

        // Passes a negative slot count, so the slot being left is found after the new one. For
        // example, world 1 wraps to 3, and NEXT = 3 - 1 + 1 = 3, which is past the end and becomes
        // 0, so world 1 stays visible.
        if (step[(int)ActiveStep.world])
        {
            currentWorld--;
            if (currentWorld < 1)
            {
                currentWorld = numberOfWorlds;
            }
            ActivateWorldObjects((int)-(angle/angleWorld));
        }
        else if (step[(int)ActiveStep.pack])
        {
            currentPack--;
            if (currentPack < 1)
            {
                currentPack = numberOfPacks;
            }
            ActivatePackObjects((int)-(angle/anglePack));
            
        }
    }

    /// <summary>
    /// Unlocks everything through GameStatus, then redraws the pack and world locks, re-enables
    /// pack packId's collider, refreshes the path and slots, and re-enables the view.
    /// </summary>
    public void UnLockSelf()
    {
        Singleton<GameManager>.Instance.GetGameStatus().UnLockAll();
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.LS_RotatePanel, false);
        DisableSelectLevelController();

        CheckPackStatus();
        CheckWorldStatus();
        resetWorld(packId);

        TweenComplete();
        ReturnView();
    }
    /// <summary>
    /// Mirrors RotateLeft with a forward turn. Both step checks are separate ifs, so the one step
    /// flag that is set decides which counter moves.
    /// </summary>
    public void RotateRight(GameObject objectToRotate, float angle)
    {
        // Any exception from the sound call is dropped, so the tween and the counter update still
        // run.
        try
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.LS_RotatePanel, false);
        }
        catch
        {
            //do nothing
        }

        DisableSelectLevelController();

        tween.MakeTween(MoveTween.RotateBy, objectToRotate, 0.0f, angle, 0.0f, 0.3f, iTween.EaseType.linear, false, "TweenComplete", gameObject, 0.0f, string.Empty);

        // For example, world 3 plus one is past numberOfWorlds and wraps to 1. With a one-slot
        // turn, ActivateWorldObjects(1) gives NEXT = 1 - 1 - 1 = -1, which wraps to the last
        // world, so the world being left stays shown during the tween.
        if (step[(int)ActiveStep.world])
        {
            currentWorld++;
            if(currentWorld> numberOfWorlds)
            {
                currentWorld = 1;
            }
            ActivateWorldObjects((int)(angle/angleWorld));
        }
        if (step[(int)ActiveStep.pack])
        {
            currentPack++;
            if(currentPack > numberOfPacks)
            {
                currentPack = 1;
            }
            ActivatePackObjects((int)(angle/anglePack));

        }

    }

    /// <summary>
    /// The reverse-cylinder animation runs only when showPack is set. In either case the step moves
    /// to the world ring.
    /// </summary>
    public void PackToWorldTransition()
    {
        if (gameStatus.showPack)
        {
            roundPlatformAnimator.SetTrigger(AnimTriggers.StartReverseCylinder2.ToString());
        }

        MakeTransition();
    }

    /// <summary>
    /// Switches the step flags to the world ring, makes sure the world cylinder is cached, and
    /// disarms slide tracking so the tap is not read as the start of a swipe.
    /// </summary>
    void MakeTransition()
    {
        GetPlatform2ToRotate();
        step[(int)ActiveStep.pack] = false;
        step[(int)ActiveStep.world] = true;
        step[(int)ActiveStep.level] = false;
        slidePressed = false;
    }

    /// <summary>
    /// Starts the popup animation, then fills the popup through MakeTransition2, which is started
    /// by its name.
    /// </summary>
    public void WorldToLevelTransition ()
    {
        roundPlatformAnimator.SetTrigger(AnimTriggers.StartSelectedLevel.ToString());
        StartCoroutine("MakeTransition2");
    }

    /// <summary>
    /// Waits for the popup object to exist, fills its level number, best time and coin texts from
    /// the selected level's data, and then switches to the level step.
    /// </summary>
    IEnumerator MakeTransition2()
    {
        popupToRotate = GameObject.Find("PopUpToRotate");
        while (popupToRotate == null)
        {
            popupToRotate = GameObject.Find("PopUpToRotate");
            yield return null;
        }
        GameObject.Find("PackNameText").GetComponent<TextMesh>().text = currentLevel.ToString();

        // The 1-based counters are turned into list indexes here, so every counter must be at
        // least 1.
        GameObject.Find("LevelTimeText").GetComponent<TextMesh>().text = TimeManager.FormatTime(gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].levelTime);

        // The coin text shows collected out of total, where collected is total minus remaining:
        // total 10 with 3 remaining shows 7/10. A level with no coins shows 0.
        if (gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].remainingCoins == 0 && gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].totalCoins == 0)
        {
            GameObject.Find("LevelCoinsText").GetComponent<TextMesh>().text = "0";
        }
        else
        {
            GameObject.Find("LevelCoinsText").GetComponent<TextMesh>().text = "" + (gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].totalCoins - gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].remainingCoins) + "/" + gameStatus.AllPacks[currentPack - 1].worlds[currentWorld - 1].levels[currentLevel - 1].totalCoins;
        }

        step[(int)ActiveStep.pack] = false;
        step[(int)ActiveStep.world] = false;
        step[(int)ActiveStep.level] = true;
        slidePressed = false;
    }

    /// <summary>
    /// Runs after a rotation: it re-enables the controls, writes the path for the active ring, and
    /// shows only the current slot, since the offset is 0.
    /// </summary>
    private void TweenComplete()
    {
        EnableSelectLevelController();
        if (step[(int)ActiveStep.pack])
        {
            Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdatePath(textManager.GetText("pack" + currentPack + "Name_id"));
            ActivatePackObjects(0);
        }
        if (step[(int)ActiveStep.world])
        {
            Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdatePath(textManager.GetText("pack" + currentPack + "Name_id") + " / 章节 " + currentWorld);
            ActivateWorldObjects(0);
        }
    }

    /// <summary>
    /// Dims every locked pack's texts to half alpha and disables its collider so it cannot be
    /// tapped. Unlocked packs get their collider back, and done packs have full alpha on four
    /// texts; phaseNameText is left as it is.
    /// </summary>
    void CheckPackStatus()
    {
        for (int i = 0; i < gameStatus.AllPacks.Count; i++)
        {
            if (gameStatus.AllPacks[i].locked == true)
            {
                levelSelectObjects.levelSelectPacks[i].text.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.b, 0.5f);
                levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.b, 0.5f);
                levelSelectObjects.levelSelectPacks[i].phaseNameText.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].phaseNameText.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].phaseNameText.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].phaseNameText.renderer.material.color.b, 0.5f);
                levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.b, 0.5f);
                levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.b, 0.5f);
                
                levelSelectObjects.levelSelectPacks[i].collider.enabled = false;
            }
            else
            {
                // Unlocked packs that are not done keep whatever colours they already have.
                if (gameStatus.AllPacks[i].done == true)
                {
                    levelSelectObjects.levelSelectPacks[i].text.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].text.renderer.material.color.b, 1.0f);
                    levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].packText.renderer.material.color.b, 1.0f);
                    levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].storyText.renderer.material.color.b, 1.0f);
                    levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color = new Color(levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.r, levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.g, levelSelectObjects.levelSelectPacks[i].storyText2.renderer.material.color.b, 1.0f);
                }
                  
                levelSelectObjects.levelSelectPacks[i].collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Shows the texts and a stronger tint for the current pack and one other, and hides the texts
    /// of the rest with a faint tint. The other pack is found by stepping back next slots from the
    /// current one, so it is the slot the ring is turning away from.
    /// </summary>
    void ActivatePackObjects(int next)
    {
        // The 0-based index wraps once at each end. For example, pack 1 with next 1 gives -1,
        // which becomes the last pack; a result at or past the count becomes 0.
        int NEXT = currentPack - 1 - next;
        if (NEXT >= gameStatus.AllPacks.Count)
        {
            NEXT = 0;
        }
        if (NEXT < 0)
        {
            NEXT = gameStatus.AllPacks.Count - 1;
        }
        for (int i = 0; i < gameStatus.AllPacks.Count; i++)
        {
            if (i == currentPack - 1 || i == NEXT)
            {
                levelSelectObjects.levelSelectPacks[i].text.SetActive(true);
                levelSelectObjects.levelSelectPacks[i].packText.SetActive(true);
                levelSelectObjects.levelSelectPacks[i].storyText.SetActive(true);
                levelSelectObjects.levelSelectPacks[i].storyText2.SetActive(true);
                levelSelectObjects.levelSelectPacks[i].phaseNameText.SetActive(true);
                Color x = levelSelectObjects.levelSelectPacks[i].collider.gameObject.renderer.material.GetColor("_TintColor");
                levelSelectObjects.levelSelectPacks[i].collider.gameObject.renderer.material.SetColor("_TintColor", new Color(x.r, x.g, x.b, 0.463f));
            }
            else
            {
                levelSelectObjects.levelSelectPacks[i].text.SetActive(false);
                levelSelectObjects.levelSelectPacks[i].packText.SetActive(false);
                levelSelectObjects.levelSelectPacks[i].storyText.SetActive(false);
                levelSelectObjects.levelSelectPacks[i].storyText2.SetActive(false);
                levelSelectObjects.levelSelectPacks[i].phaseNameText.SetActive(false);

                Color x = levelSelectObjects.levelSelectPacks[i].collider.gameObject.renderer.material.GetColor("_TintColor");
                levelSelectObjects.levelSelectPacks[i].collider.gameObject.renderer.material.SetColor("_TintColor", new Color(x.r, x.g, x.b, 0.1f));

            }
        }
    }

    /// <summary>
    /// Works like ActivatePackObjects on the current pack's worlds. It also shows or hides each
    /// visible world's level buttons through ActivateRestOfTheObjects.
    /// </summary>
    void ActivateWorldObjects(int next)
    {
        int NEXT = currentWorld - 1 - next;
        if (NEXT >= gameStatus.AllPacks[currentPack - 1].worlds.Count)
        {
            NEXT = 0;
        }
        if (NEXT < 0)
        {
            NEXT = gameStatus.AllPacks[currentPack - 1].worlds.Count - 1;
        }
        for (int i = 0; i < gameStatus.AllPacks[currentPack - 1].worlds.Count; i++)
        {
            if (i == currentWorld - 1 || i == NEXT)
            {
                levelSelectObjects.levelSelectWorld[i].titleText.SetActive(true);
                Color x = levelSelectObjects.levelSelectWorld[i].bg.renderer.material.GetColor("_TintColor");
                levelSelectObjects.levelSelectWorld[i].bg.renderer.material.SetColor("_TintColor", new Color(x.r, x.g, x.b, 0.463f));
                ActivateRestOfTheObjects(i, true);
            }
            else
            {
                levelSelectObjects.levelSelectWorld[i].titleText.SetActive(false);
                Color x = levelSelectObjects.levelSelectWorld[i].bg.renderer.material.GetColor("_TintColor");
                levelSelectObjects.levelSelectWorld[i].bg.renderer.material.SetColor("_TintColor", new Color(x.r, x.g, x.b, 0.1f));
                ActivateRestOfTheObjects(i, false);
            }
        }
    }

    /// <summary>
    /// Takes a 0-based pack index and only re-enables that pack's collider.
    /// </summary>
    void resetWorld(int currentpack)
    {
        levelSelectObjects.levelSelectPacks[currentpack].collider.enabled = true;
    }

    /// <summary>
    /// Toggles the parent of each level slot that the world actually has. Slots beyond the world's
    /// level count are left as they are, because CheckWorldStatus hides them.
    /// </summary>
    void ActivateRestOfTheObjects(int currentItem, bool state)
    {

        for (int j = 0; j < levelSelectObjects.levelSelectWorld[currentItem].levels.Length; j++)
        {
            if (j < gameStatus.AllPacks[currentPack - 1].worlds[currentItem].levels.Count)
            {
                levelSelectObjects.levelSelectWorld[currentItem].levels[j].transform.parent.gameObject.SetActive(state);
            }
        }
    }

    /// <summary>
    /// Redraws every world of the current pack. Titles get half alpha if locked, full alpha if
    /// done, and the default green otherwise. Each level slot then gets its collider, colours and
    /// one of its three markers set.
    /// </summary>
    void CheckWorldStatus()
    {
        for (int i = 0; i < gameStatus.AllPacks[currentPack - 1].worlds.Count; i++)
        {
            if (gameStatus.AllPacks[currentPack - 1].worlds[i].locked == true)
            {                
                 levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.b, 0.5f);
            }
            else if (gameStatus.AllPacks[currentPack - 1].worlds[i].done == true)
            {
                levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color.b, 1.0f);
            }
            else
            {
                levelSelectObjects.levelSelectWorld[i].titleText.renderer.material.color = initialColorWorld;
            }

            // Slots past the world's level count are hidden with all their markers. A locked level
            // is dimmed and unclickable with the locked marker, a done level is clickable with the
            // done marker, and any other level gets default colours and the selected marker.
            for (int j = 0; j < levelSelectObjects.levelSelectWorld[i].levels.Length; j++)
            {
                if (j < gameStatus.AllPacks[currentPack - 1].worlds[i].levels.Count)
                {
                    if (gameStatus.AllPacks[currentPack - 1].worlds[i].levels[j].levelLocked == true)
                    {
                        levelSelectObjects.levelSelectWorld[i].levels[j].collider.enabled = false;
                        levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.b, 0.5f);
                        levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.b, 0.5f);
                        
                        levelSelectObjects.levelSelectWorld[i].levels[j].SetActive(true);
                        levelSelectObjects.levelSelectWorld[i].texts[j].SetActive(true);

                        levelSelectObjects.levelSelectWorld[i].locked[j].SetActive(true);
                        levelSelectObjects.levelSelectWorld[i].done[j].SetActive(false);
                        levelSelectObjects.levelSelectWorld[i].selected[j].SetActive(false);

                    }
                    else
                    {
                        if (gameStatus.AllPacks[currentPack - 1].worlds[i].levels[j].levelDone == true)
                        {
                            levelSelectObjects.levelSelectWorld[i].levels[j].collider.enabled = true;
                            levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color.b, 1.0f);
                            levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color = new Color(levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.r, levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.g, levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color.b, 1.0f);
                            
                            levelSelectObjects.levelSelectWorld[i].levels[j].SetActive(true);
                            levelSelectObjects.levelSelectWorld[i].texts[j].SetActive(true);

                            levelSelectObjects.levelSelectWorld[i].locked[j].SetActive(false);
                            levelSelectObjects.levelSelectWorld[i].done[j].SetActive(true);
                            levelSelectObjects.levelSelectWorld[i].selected[j].SetActive(false);
                           
                        }
                        else
                        {
                            levelSelectObjects.levelSelectWorld[i].levels[j].collider.enabled = true;
                            levelSelectObjects.levelSelectWorld[i].levels[j].renderer.material.color = initialColorLevel;
                            levelSelectObjects.levelSelectWorld[i].texts[j].renderer.material.color = initialColorPack;
                           
                            levelSelectObjects.levelSelectWorld[i].levels[j].SetActive(true);
                            levelSelectObjects.levelSelectWorld[i].texts[j].SetActive(true);

                            levelSelectObjects.levelSelectWorld[i].locked[j].SetActive(false);
                            levelSelectObjects.levelSelectWorld[i].done[j].SetActive(false);
                            levelSelectObjects.levelSelectWorld[i].selected[j].SetActive(true);
                            
                        }
                    }
                }
                else
                {
                    levelSelectObjects.levelSelectWorld[i].levels[j].SetActive(false);
                    levelSelectObjects.levelSelectWorld[i].texts[j].SetActive(false);

                    levelSelectObjects.levelSelectWorld[i].locked[j].SetActive(false);
                    levelSelectObjects.levelSelectWorld[i].done[j].SetActive(false);
                    levelSelectObjects.levelSelectWorld[i].selected[j].SetActive(false);
                   
                }
            }
        }
    }

    /// <summary>
    /// Enables the view, fires its StartAnimation trigger, and resets packId to 0.
    /// </summary>
    public void ReturnView()
    {
        correspondingView.EnableGenericInterfaceView();
        correspondingView.gameObject.GetComponent<Animator>().SetTrigger("StartAnimation");
        packId = 0;
    }
}
