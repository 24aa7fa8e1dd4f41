/*
 * Runs screen and scene changes behind a loading animation that plays in two halves. Each load
 * call starts the animation and hooks a one-shot handler to its midpoint. At the midpoint the old
 * interface is swapped for a Resources prefab, or a scene is loaded and OnLevelWasLoaded takes
 * over. With auto-transition the second half plays and onInterfaceWasLoaded fires. Without it,
 * onMiddleTransitionReached fires and the caller must call ContinueLevelTransition. The fields
 * hold one pending request, and a new load call overwrites it.
 */
using UnityEngine ;



public class AssetsLoaderManager : Singleton<AssetsLoaderManager>, ILoader {
    /// <summary>
    ///  UNITY METHODS
    /// </summary>
    ILoadingAnimation loadingAnimation;

    private string levelToLoad;
    private string interfaceToLoad;
    /// <summary>
    /// Destroyed at the next interface midpoint. ContinueLevelTransition also reaches that step, so
    /// this field still holds whatever the last LoadNewInterface call left there.
    /// </summary>
    private GameObject interfaceToDestroy;
    /// <summary>
    /// Set only by LoadInterfaceInNewScene and cleared by ContinueLevelTransition, so the interface
    /// is built once, after the new scene exists.
    /// </summary>
    private bool loadInterface;
    private bool continueTransition;
    
    /// <summary>
    /// Every load method calls into loadingAnimation, so this must have run before the first load
    /// request.
    /// </summary>
    new void Start () {
        loadingAnimation = this.gameObject.AddComponent<LoadingAnimationManager>();


    }

    /// <summary>
    /// /////////////EVENTS////////////
    /// </summary>
    public event MiddleTransitionReached onMiddleTransitionReached;
    private GameObject currentLoadingInterface;




    /// <summary>
    /// ////////////EVENT TRIGERS///////////
    /// </summary>
    public void TriggerMiddleTransitionReachedEvent()
    {
        if (onMiddleTransitionReached != null)
        {
            onMiddleTransitionReached();
        }
    }


    public event InterfaceWasLoaded onInterfaceWasLoaded;
    public void TriggerInterfaceWasLoadedEvent(string currentLoadedInterface)
    {
        if (onInterfaceWasLoaded != null)
        {

            onInterfaceWasLoaded(currentLoadedInterface);                
        }
    }


    public event PopupWasClosed onPopupWasClosed;
    public void TriggerPopupWasClosedEvent(GameObject parent)
    {
        if (onPopupWasClosed != null)
        {
            onPopupWasClosed(parent);
        }
    }



    /// <summary>
    /// ////////////LOADING METHODS///////////
    /// </summary>
    public void LoadNewInterface(GUIInterfaceNames interfaceName, GameObject _interfaceToDestroy, bool autotransition, LoadingDirection direction)
    {
        Debug.Log("1 LoadNewInterface");
        loadingAnimation.StartInterfaceTransition(direction);
        interfaceToLoad = interfaceName.ToString();
        interfaceToDestroy = _interfaceToDestroy;
        continueTransition = autotransition;

        loadingAnimation.onPositiveTransitionDone += BeginLoadingInterfaceProcess;
        
    }


    public void LoadNewScene(string sceneName, bool autoTransition, LoadingDirection direction)
    {
        DebugMessages.Write("I LoadNewScene");
        loadingAnimation.StartInterfaceTransition(direction);
        levelToLoad = sceneName;
        // The scene name is also the name that onInterfaceWasLoaded reports when the load
        // completes.
        interfaceToLoad = levelToLoad;

        continueTransition = autoTransition;


        loadingAnimation.onPositiveTransitionDone += BeginLoadingLevelProcess;

         
    }




    public void LoadInterfaceInNewScene(SceneNames sceneName, GUIInterfaceNames interfaceName, bool autotransition, LoadingDirection direction)
    {

        Debug.Log("i. LoadInterfaceInNewScene");
        loadingAnimation.StartInterfaceTransition(direction);


        levelToLoad = sceneName.ToString();
        interfaceToLoad = interfaceName.ToString();

        continueTransition = autotransition;
        // With autotransition false, the middle event fires twice: once after the scene loads and
        // again after the interface is built. Each time, a ContinueLevelTransition call is needed.
        loadInterface = true;

        loadingAnimation.onPositiveTransitionDone += BeginLoadingLevelProcess;

        
    }

    public void LoadPopup(string popupName, GameObject parent)
    {
        GameObject tempPopup;

        // The prefab must sit under Resources/Popups and carry a GenericPopup component; otherwise
        // the cast or GetComponent yields null and the next lines throw.
        tempPopup = Instantiate(Resources.Load("Popups/" + popupName.ToString())) as GameObject;
        tempPopup.name = popupName.ToString();
        
        
        tempPopup.GetComponent<GenericPopup>().SetParent(parent);



    }


    void BeginLoadingInterfaceProcess()        
    {
        
        // Removing the handler first makes it run once per load request.
        loadingAnimation.onPositiveTransitionDone -= BeginLoadingInterfaceProcess;

        Destroy(interfaceToDestroy);

        // Renaming the instance replaces Unity's "(Clone)" suffix with the requested interface
        // name.
        currentLoadingInterface = Instantiate(Resources.Load("Interfaces/" + interfaceToLoad)) as GameObject;
        currentLoadingInterface.name = interfaceToLoad;

        if (continueTransition)
        {
            ContinueInterfaceTransition();
        }
        else
        {

            TriggerMiddleTransitionReachedEvent();
            
        }
    }


    void ContinueInterfaceTransition()
    {
        loadingAnimation.ContinueInterfaceTransition();
        
        loadingAnimation.onNegativeTransitionDone += LoadingInterfaceComplete;

    }


    void LoadingInterfaceComplete()
    {
        loadingAnimation.onNegativeTransitionDone -= LoadingInterfaceComplete;

        Resources.UnloadUnusedAssets();

        TriggerInterfaceWasLoadedEvent(interfaceToLoad);

    }

    void BeginLoadingLevelProcess()      
    {

        Application.LoadLevel(levelToLoad);
        loadingAnimation.onPositiveTransitionDone -= BeginLoadingLevelProcess;

    }

   /// <summary>
   /// Unity calls this after each scene load. It reaches this component because GameManager adds it
   /// to its own DontDestroyOnLoad object.
   /// </summary>
   void OnLevelWasLoaded(int iLevel)
   { 
       if (LevelController.nrOfRestarts >= LevelController.restartsToShowAd)
       {
           // Int Random.Range excludes the maximum, so the next threshold is 1 or 2.
           LevelController.restartsToShowAd = Random.Range(1, 3);
           if(Singleton<GameManager>.Instance.useAds)
           {
               Debug.Log("show add");
           }
       }
       // In TestLevelsScene neither continuation nor the middle event follows, so the transition
       // stays at its midpoint.
       if (Application.loadedLevelName != "TestLevelsScene")
       {
           if (continueTransition)
           {
               ContinueLevelTransition();
           }
           else
           {
               this.TriggerMiddleTransitionReachedEvent();

           }
       }


   } 


   public void ContinueLevelTransition()
   {
       if (loadInterface)
       {
           loadInterface = false;

           this.BeginLoadingInterfaceProcess();
       }
       else
       {


           loadingAnimation.ContinueInterfaceTransition();
           loadingAnimation.onNegativeTransitionDone += LoadingLevelComplete;
       }
   }

   void LoadingLevelComplete()
   {
       loadingAnimation.onNegativeTransitionDone -= LoadingLevelComplete;

       Resources.UnloadUnusedAssets();

       TriggerInterfaceWasLoadedEvent(interfaceToLoad);
       
   }
}
