/*
 * Drives the menu scene. Start reads which screen to open from the GameManager, looks up the scene
 * objects by name and passes that screen to LoadMenu. LoadMenuCoroutine is the path every screen
 * change takes: it creates or removes the navigation bar and the upgrades panel, and sets camera
 * and platform animator triggers through StartAnimation. It then waits the given delay,
 * instantiates the screen prefab from Resources and destroys the old screen. One second later it
 * raises onMenuInterfaceWasLoaded. Several branches check the current animator state, so what a
 * call does depends on where the camera and platform animations are at that moment.
 */
using UnityEngine;
using System.Collections;


public class MenuController : Singleton<MenuController>, IMenuController
{
    /// <summary>
    /// Raised through TriggerLoadinEvent, one second after a screen loads, unless that load was
    /// requested as Null; the argument passed is null.
    /// </summary>
    public event MenuInterfaceWasLoaded onMenuInterfaceWasLoaded;
    /// <summary>
    /// When true, Start keeps the inspector value of interfaceToLoad instead of taking the request
    /// from the GameManager.
    /// </summary>
    public bool debug = false;

    /// <summary>
    /// Screen opened by Start; Null is turned into TitleScreen by LoadMenuCoroutine.
    /// </summary>
    public MenuInterfaces interfaceToLoad;

    /// <summary>
    /// Set only after the screen prefab has been instantiated, so it is not changed by a load that
    /// exits early.
    /// </summary>
    private MenuInterfaces currentInterface;
    /// <summary>
    /// Changed only through SetLastScene; GetLastScene reports Null as TitleScreen.
    /// </summary>
    private MenuInterfaces lastInterface;

    /// <summary>
    /// Filled by InitializeMenuController, which may need several frames; until then it is null.
    /// </summary>
    internal MenuCarTransformManager menuCarTransformManager;

    /*
     * PREFABS
     */
     
    public GameObject navigationBar;
    /// <summary>
    /// Created on demand for Upgrades2 and destroyed when any other screen loads with
    /// needReverseAnimation set.
    /// </summary>
    public GameObject upgradesMenu;
    public GameObject skinsMenu;

    /*
     * GAMEOBJECTS
     */
    private Animator menuAnimator;
    internal Animator roundPlatformAnimator;

    internal GameObject roundPlatform;
    internal GameObject projector;
    internal GameObject truck;
    internal GameObject levelSelect1;
    internal GameObject levelSelect2;
    internal GameObject popupToRotate;

    /*
     * SCRIPTS
     */
    internal SelectLevelController selectLevelController;
    internal TruckUpgradeCheck truckUpgradesCheck;
     
    /// <summary>
    /// The event is raised only when it has subscribers, so calling this with no listeners does
    /// nothing.
    /// </summary>
    public void TriggerMenuInterfaceWasLoadedEvent(string currentInterface)
    {
        if (onMenuInterfaceWasLoaded != null)
        {
            onMenuInterfaceWasLoaded(currentInterface);
        }
    }
    
    void Start()
    {
		if (debug)
        {
        }
        else
        {
			// The request is read and then reset to Null, so a later entry into the menu scene
			// without a new request opens the title screen.
			interfaceToLoad = Singleton<GameManager>.Instance.GetInterfaceToLoad();  
			Singleton<GameManager>.Instance.SetInterfaceToLoad(MenuInterfaces.Null);
        }

		Singleton<GameManager>.Instance.SetMenuManager(GameObject.Find("MenuScriptsHolder").GetComponent<MenuController>());

		menuAnimator = GameObject.Find("MenuCamera").GetComponent<Animator>();

		projector = GameObject.Find("Projector");
		truck = GameObject.Find("Truck_Holder");
		levelSelect1 = GameObject.Find("LevelSelect_CylinderNo1");
		levelSelect2 = GameObject.Find("LevelSelect_CylinderNo2");
		popupToRotate = GameObject.Find("PopUpToRotate");
		roundPlatform = GameObject.Find("RoundPlatform");

		roundPlatformAnimator = roundPlatform.GetComponent<Animator>();

		// StartCoroutine runs the coroutine up to its first yield before returning, so if the car
		// component is already present, both script fields are set before LoadMenu below.
		StartCoroutine(InitializeMenuController());

		// These objects are found first and only then hidden, because GameObject.Find does not
		// return inactive objects.
		projector.SetActive(false);
		levelSelect1.SetActive(false);
		levelSelect2.SetActive(false);
		popupToRotate.SetActive(false);

        // Start has no previous screen to destroy and uses no delay.
        LoadMenu(interfaceToLoad, null, 0f, true);
    }

    private IEnumerator InitializeMenuController()
    {
        // Polls once per frame until the Body object under the truck's first child carries a
        // MenuCarTransformManager; the upgrade check is read only after that.
        menuCarTransformManager = truck.transform.GetChild(0).FindChild("Body").GetComponent<MenuCarTransformManager>();

        while (menuCarTransformManager == null)
        {
            menuCarTransformManager = truck.transform.GetChild(0).FindChild("Body").GetComponent<MenuCarTransformManager>();
            yield return null;
        }

        truckUpgradesCheck = truck.transform.GetChild(0).FindChild("Body").GetComponent<TruckUpgradeCheck>();
    }

    private void DestroyNnavigationBar()
    {
        Destroy(navigationBar);
    }
    
    /// <summary>
    /// Lets callers change screens without starting the coroutine themselves. wait is the number of
    /// seconds between the animation triggers and the new screen appearing.
    /// </summary>
    public void LoadMenu(MenuInterfaces menuInterface, GameObject interfaceToDestroy, float wait = 0, bool needReverseAnimation = true)
    {
        StartCoroutine(LoadMenuCoroutine(menuInterface, interfaceToDestroy, wait, needReverseAnimation));
    }
    
    private IEnumerator LoadMenuCoroutine(MenuInterfaces menuInterface, GameObject interfaceToDestroy, float wait = 0, bool needReverseAnimation = true)
    {
        // This flag is recorded before Null is replaced by TitleScreen below, because a Null
        // request must not raise the loaded event.
        bool trigger = true;

        if (menuInterface == MenuInterfaces.Null)
        {
            trigger = false;
        }

        // Every screen except the title screen shares one navigation bar, which is created only if
        // none exists yet.
        if (menuInterface != MenuInterfaces.TitleScreen && menuInterface != MenuInterfaces.Null)
        {
            if (navigationBar == null)
            {
                navigationBar = Instantiate(Resources.Load("MenuInterfaces/" + MenuInterfaces.NavigationBar)) as GameObject;
                // The bar is aligned on y with the GUI camera's position.
                navigationBar.transform.position = new Vector3(0, CameraManagerGlobal.guiCamera.transform.position.y, 0);
            }
        }
        else if (navigationBar != null)
        {
            navigationBar.GetComponent<Animator>().SetTrigger("ReverseAnimation");
            // The one-second delay lets the reverse animation play before the bar is destroyed;
            // the reference is let go at once, so a screen opened meanwhile gets a new bar.
            Destroy(navigationBar, 1f);
            navigationBar = null;
        }

        // From here on, a Null request is handled exactly like TitleScreen.
        if (menuInterface == MenuInterfaces.Null)
        {
            menuInterface = MenuInterfaces.TitleScreen;
        }

        // With needReverseAnimation false, the animations and the upgrades panel are left alone,
        // and only the wait and the prefab swap below run.
        if (needReverseAnimation)
        {
            if (menuInterface == MenuInterfaces.Upgrades1)
            {
                try
                {
                    // Any exception is swallowed. This includes the case where
                    // menuCarTransformManager is still null while InitializeMenuController is
                    // polling.
                    menuCarTransformManager.StopAutotransform();
                }
                catch
                { }

                // If the camera is in either LevelSelect state, the request becomes Upgrades2, and
                // the rest of this run treats it as that screen.
                if (menuAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.LevelSelect3") ||
                    menuAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.LevelSelect2"))
                {
                    menuInterface = MenuInterfaces.Upgrades2;
                }

                // While the platform shows cylinder 2 or its popup, only the reverse trigger is
                // set and the coroutine ends. No new screen is created, interfaceToDestroy is kept
                // and no event is raised.
                if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_CylinderNo2"))
                {
                    roundPlatformAnimator.SetTrigger(AnimTriggers.ReverseCylinder2.ToString());
                    yield break;
                }
                else if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_CylinderNo2_PopUp"))
                {
                    roundPlatformAnimator.SetTrigger(AnimTriggers.ReversePopUp.ToString());
                    yield break;
                }
                else if (menuInterface != MenuInterfaces.Upgrades2)
                {
                    // StartUpgrades1 fires only when neither the redirect nor an early exit
                    // happened.
                    StartAnimation(AnimTriggers.StartUpgrades1);
                }
            }

            if (menuInterface == MenuInterfaces.Upgrades2)
            {
                if (upgradesMenu == null)
                {
                    upgradesMenu = Instantiate(Resources.Load("MenuInterfaces/" + MenuInterfaces.Upgrades2_Menu)) as GameObject;
                    upgradesMenu.transform.position = new Vector3(0, CameraManagerGlobal.guiCamera.transform.position.y, 0);
                }
            }
            else
            {
                // The field is not cleared, but Unity's overloaded null check reports a destroyed
                // object as null, so the test above creates a new panel on the next Upgrades2
                // load.
                Destroy(upgradesMenu);
            }

            // The title animation is skipped while GameStatus.introIsPlaying is true;
            // StartTitleCar clears that flag.
            if (menuInterface == MenuInterfaces.TitleScreen && GameStatus.introIsPlaying == false)
            {
                Debug.Log("intro is playing");
			    StartAnimation(AnimTriggers.StartTitleScreen);
            }

            if (menuInterface == MenuInterfaces.Settings)
            {
                StartAnimation(AnimTriggers.StartSettings);
            }

            if (menuInterface == MenuInterfaces.Upgrades2)
            {
                StartAnimation(AnimTriggers.StartUpgrades2);
            }

            if (menuInterface == MenuInterfaces.LevelSelect)
            {
                StartAnimation(AnimTriggers.StartLevelSelect);
            }
        }

        // Gives the triggered animations time to play before the new screen appears.
        yield return new WaitForSeconds(wait);

        // The prefab path is MenuInterfaces/ plus the enum name, so each screen needs a prefab of
        // that name in a Resources folder. The instance is renamed to drop the (Clone) suffix that
        // Instantiate adds.
        GameObject go = Instantiate(Resources.Load("MenuInterfaces/" + menuInterface)) as GameObject;
        go.name = menuInterface.ToString();
        currentInterface = menuInterface;

        // The previous screen is removed only after the new one exists.
        Destroy(interfaceToDestroy);

        if (trigger)
        {
            // Invoke finds the method by its name string, so renaming TriggerLoadinEvent breaks
            // this call.
            Invoke("TriggerLoadinEvent", 1f);
        }
    }

    private void TriggerLoadinEvent()
    {
        TriggerMenuInterfaceWasLoadedEvent(null);
    }

    /// <summary>
    /// Sets the platform trigger that fits the request and the platform's current state, then the
    /// camera trigger of the same name. StartIntro instead schedules StartTitleCar one second
    /// later.
    /// </summary>
    public void StartAnimation(AnimTriggers trigger)
    {
        if (trigger == AnimTriggers.StartIntro)
        {
            Invoke("StartTitleCar", 1f);
        }

        if (trigger == AnimTriggers.StartLevelSelect)
        {
            // The GameStatus showPack flag chooses which of the two reverse triggers the platform
            // gets.
            if (Singleton<GameManager>.Instance.GetGameStatus().showPack)
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartCarReverse.ToString());
            }
            else
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartCarReverse0.ToString());
            }
        }

        if (trigger == AnimTriggers.StartUpgrades1)
        {
            // These are separate ifs, but the animator is in one state at a time, so at most one
            // of them fires.
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartCar.ToString());
            }
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_Cylinder1"))
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartProjectorReverse.ToString());
            }
        }

        if (trigger == AnimTriggers.StartUpgrades2)
        {
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartCar.ToString());
            }
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Projector"))
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartProjectorReverse.ToString());
            }
            if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Platform_Cylinder1"))
            {
                roundPlatformAnimator.SetTrigger(AnimTriggers.StartProjectorReverse.ToString());
            }
        }

        // Every call ends by setting the camera trigger named after the enum value, so the
        // MenuCamera animator needs a trigger for each value passed here.
        menuAnimator.SetTrigger(trigger.ToString());
    }

    private void StartTitleCar()
    {
        if (roundPlatformAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
        {
            roundPlatformAnimator.SetTrigger(AnimTriggers.StartCar.ToString());
        }

        // Clearing the flag lets later TitleScreen loads play StartTitleScreen.
        GameStatus.introIsPlaying = false;
    }

    #region GettersSetters

    public MenuInterfaces GetLastScene()
    {
        if (lastInterface == MenuInterfaces.Null)
        {
            return MenuInterfaces.TitleScreen;
        }

        return lastInterface;
    }

    public void SetLastScene(MenuInterfaces _lastInterface)
    {
        lastInterface = _lastInterface;
    }

    public MenuInterfaces GetCurrentInterface()
    {
        return currentInterface;
    }

    #endregion

    void Update()
    {
    }
}
