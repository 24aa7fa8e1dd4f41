/*
 * Boots the game once and stays alive across scenes. Start copies the inspector switches, creates
 * the save, loader, tween, input, text and sound services, and resets the daily sign-in keys.
 * StartGameManager then loads saved state and applies sound volumes, quality and language from it.
 * The video then logo chain begins, and completion handlers set logoClosed and videoClosed flags.
 * Update polls those flags, clearing each before acting, then loads the title or cinematic scene
 * or reports a ready interface. Other objects fetch the services through the Get methods.
 */
using UnityEngine;


using System;//for dateTime

public class GameManager : Singleton<GameManager> {
    
    //GLOBAL 
    public static bool useSlowMotion;
    public static bool slowEnvironment;



    public bool muteSound;
    private bool showCinematic;
    public bool onScreenDebug;
    public bool clearData;
    public bool cloudSave;
    public bool multilanguage;
    public bool showLogo;
    public bool showVideo;
    public bool showTitleScreen;
    public SceneNames titleScreenScene;
    public GameObject logo;
    public GameObject videoPublisher;
    public MenuInterfaces menuToLoad;
    public bool amazon;

    /// <summary>
    /// Not read anywhere in this class; it is exposed to other code through the internal modifier.
    /// </summary>
    internal LoadingDirection defaultDirection = LoadingDirection.TopToBottom;

    SaveManager saveManger;

    ICloudSave<SavedProperties> cloudSaveManager;
    IMultilanguage textManager;
    ILogo logoManager;
    IVideo videoManager;
    ILoader assetsLoader;
    ITweenAnimation tweenAnimationManager;
    IInput inputManager;
    ISound soundManager;
    IMenuController menuController;
    GameStatus gameStatus;


    /// <summary>
    /// Copies of the inspector switches, taken by SetGameManagerProperties before any service is
    /// created, so StartGameManager checks against the same choices.
    /// </summary>
    bool useCloudSave;
    bool useMultilanguage;
    internal bool useAds;
    bool useLogo;
    bool useVideo;

    bool logoClosed;
    bool videoClosed;

    MenuInterfaces interfaceToLoad;
    // 状态初始显示为false
    public static bool firstRun = false;
    public static bool openSignUp;

    void Start()
    {
        // Resets any slow motion or pause left by a previous run of this object.
        Time.timeScale = 1.0f;
        // UNITY
        DontDestroyOnLoad(this.gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        DebugMessages.printToScreen = onScreenDebug;
        if (onScreenDebug) gameObject.AddComponent<DebugMessages>();


        // Must precede StartGameManager, whose checks and cloud/local branch read these copies.
        SetGameManagerProperties(cloudSave, multilanguage, showLogo, showVideo);


        if (cloudSave)
        {
            SetCloudSaveManager(new CloudSaveManager());
        }

        if (multilanguage)
        {
            SetTextManager(new TextManager());
        }


        if (showLogo)
        {
            SetLogoManger(gameObject.AddComponent<LogoManager>());
        }


        if (showVideo)
        {
            SetVideoManager(gameObject.AddComponent<VideoManager>());
        }



        // Runs before the save manager loads anything, so a cleared store yields fresh properties
        // in this session.
        if (clearData)
        {
            Debug.Log("DELETE SAVE");
            PlayerPrefs.DeleteAll();
        }



        SetSaveManager(new SaveManager());
        SetAssetLoader(gameObject.AddComponent<AssetsLoaderManager>());
        SetTweenAnimation(new TweenManager());
        SetInputManager(gameObject.AddComponent<InputManager>());
        // Menu buttons are hit through the GUI camera; a level's PlayerInputView sets it again.
        inputManager.SetCamera(CameraManagerGlobal.guiCamera);
        // Always assigned, whatever multilanguage says, so textManager is non-null for ReadXML and
        // for the language calls inside StartGameManager.
        SetTextManager(new TextManager());
        SetSoundManager(gameObject.AddComponent<SoundManager>());


        textManager.ReadXML("GameTextXML");

        // Needs the save, loader and sound managers set just above. It reads
        // CameraManagerGlobal.guiCamera and the loaded gameStatus as well.
        StartGameManager();
        // Runs after StartGameManager, so this static value is the one left in place once start-up
        // ends.
        TextManager.currentLanguage = SuportedLanguages.CN;    //默认中文

        //判断是否是新的一天，如果是则上次登录时间设置为新的一天，并且重置签到状态
        if (PlayerPrefs.GetInt("lastLoginDay") != DateTime.Now.DayOfYear)
        {
            openSignUp = true;   //只有发现是新的一天的未登录状态中弹出签到界面
            PlayerPrefs.SetInt("lastLoginDay", DateTime.Now.DayOfYear);
            // An unset isSign reads as an empty string and fails this test. The sign-in streak
            // restarts from 0 only when the last day was signed and the streak reached 10. Either
            // way, the new day starts unsigned.
            if (PlayerPrefs.GetString("isSign").Equals("true") && PlayerPrefs.GetInt("signDay")>=10)
            {
                PlayerPrefs.SetInt("signDay", 0);
            }
            PlayerPrefs.SetString("isSign", "false");
        }
 
    }

    void OnDisable()
    {

        // Guards against null because both managers are optional or can be cleared before the
        // object is disabled.
        if (saveManger != null) saveManger.onLoadingDone -= LocalLoadingIsDone;


        if (logoManager != null) logoManager.onLogoAnimationComplete -= LogoAnimationIsComplete;

    }

    public void SetGameManagerProperties(bool _useCloudSave,
                                     bool _useMultilanguage,
                                     bool _useLogo,
                                     bool _useVideo)
    {
        useCloudSave = _useCloudSave;
        useMultilanguage = _useMultilanguage;

        useLogo = _useLogo;
        useVideo = _useVideo;
    }


    public void SetSaveManager(SaveManager _saveManager)
    {
        saveManger = _saveManager;
    }
    public SaveManager GetSaveManager()
    {
        return saveManger;

    }


    public void SetAssetLoader(ILoader _assetLoader)
    {
        assetsLoader = _assetLoader;
    }

    public ILoader GetAssetLoader()
    {

        // Each getter only logs a missing service and still returns it, so callers get null rather
        // than an exception here.
        if (assetsLoader == null)
        {
            Debug.Log(this + "assetsLoader is null");
        }
        else
        {

        }
        return assetsLoader;

    }



    public void SetTweenAnimation(ITweenAnimation _tweenAnimation)
    {
        tweenAnimationManager = _tweenAnimation;
    }

    public ITweenAnimation GetTweenAnimationManager()
    {
        if (tweenAnimationManager == null)
        {
            Debug.Log(this + "tweenAnimationManager is null");
        }
        else
        {

        }
        return tweenAnimationManager;

    }


    public void SetCloudSaveManager(ICloudSave<SavedProperties> _saveManager)
    {
        cloudSaveManager = _saveManager;
    }
    public ICloudSave<SavedProperties> GetCloudSaveManager()
    {
        if (cloudSaveManager == null)
        {
            Debug.Log(this + "cloudSaveManager is null");
        }
        else
        {
            Debug.Log(this + "cloudSaveManager is valid");
        }
        return cloudSaveManager;

    }

    public void SetTextManager(IMultilanguage _textManager)
    {
        textManager = _textManager;
    }

    public IMultilanguage GetTextmanager()
    {

        if (textManager == null)
        {
            Debug.Log(this + "textManager is null");
        }
        return textManager;

    }




    public void SetLogoManger(ILogo _logoManager)
    {
        logoManager = _logoManager;
    }

    public ILogo GetLogoManager()
    {
        
        // Null after LogoAnimationIsComplete, or when showLogo was off.
        if (logoManager == null)
        {
        }
       

        return logoManager;

    }


    public void SetVideoManager(IVideo _videoManager)
    {
        videoManager = _videoManager;
    }
    public IVideo GetVideoManager()
    {
        if (videoManager == null)
        {
            Debug.Log(this + "videoManager is null");
        }
        else
        {
            Debug.Log(this + "logoManager is valid");
        }
        return videoManager;

    }

    public void SetInputManager(IInput _inputManager)
    {
        inputManager = _inputManager;
    }

    public IInput GetInputManager()
    {

        if (inputManager == null)
        {
            Debug.Log(this + "inputManager is null");
        }
        else
        {

        }
        return inputManager;

    }


    public void SetSoundManager(ISound _soundManager)
    {
        soundManager = _soundManager;
    }

    public ISound GetSoundManager()
    {
        if (soundManager == null)
        {
            Debug.Log(this + "soundManager is null");
        }
        else
        {

        }
        return soundManager;

    }
    public void SetMenuManager(IMenuController _menuController)
    {
        menuController = _menuController;
    }

    public IMenuController GetMenuManager()
    {
        if (menuController == null)
        {
            Debug.Log(this + "menuController is null");
        }
        else
        {

        }
        return menuController;

    }

    public void SetGameStatus(GameStatus _gameStatus)
    {
        gameStatus = _gameStatus;
    }

    public GameStatus GetGameStatus()
    {
        
        if (gameStatus == null)
        {
        }
        
        return gameStatus;

    }


    public void StartGameManager()
    {

        // These checks only log; start-up carries on and a missing service fails later, at its
        // first use.
        if (saveManger == null)
            Debug.LogError(this + " A valid implementation of ISave has not been set. \nPlease use SetGameManagerProperties to set one");

        if (assetsLoader == null)
            Debug.LogError(this + " A valid implementation of ILoader has not been set. \nPlease use SetGameManagerProperties to set one");

        if (useCloudSave && cloudSaveManager == null)
            Debug.LogError(this + " A valid implementation of IcloudSave has not been set. \nPlease use SetCloudSaveManager(ICloudSave<int> _saveManager) to set one");

        if (useMultilanguage && textManager == null)
            Debug.LogError(this + " A valid implementation of IMultilanguage has not been set. \nPlease use SetTextManager(IMultilanguage _textManager) to set one");

        if (useLogo && logoManager == null)
            Debug.LogError(this + " A valid implementation of ILogo has not been set. \nPlease use SetLogoManger(ILogo _logoManager) to set one");

        if (useVideo && videoManager == null)
            Debug.LogError(this + " A valid implementation of IVideo has not been set. \nPlease use SetVideoManager(IVideo _videoManager) to set one");


        DebugMessages.Write("Start game manager");


        // CloudSaveManager reports ERROR synchronously from CloudLoad, so CloudLoadingIsDone falls
        // back to LoadLocalData. gameStatus is then set before the sound setup below.
        if (useCloudSave)
            LoadCloudData();
        else
            LoadLocalData();


        // Muting passes 0 for both volumes instead of the saved ones; the saved values are left
        // untouched.
        if (muteSound == false)
            soundManager.InitializeSoundManager(CameraManagerGlobal.guiCamera.gameObject, gameStatus.savedProperties.fxVolume, gameStatus.savedProperties.musicVolume, gameObject.GetComponent<AllSounds>());
        else
            soundManager.InitializeSoundManager(CameraManagerGlobal.guiCamera.gameObject, 0, 0, gameObject.GetComponent<AllSounds>());

        if (useMultilanguage)
            SetCurrentLanguage();
        else
        {

        }

        SetCurrentQuality();
        InstantiateGamePlugins();


        if (gameStatus.savedProperties.language == -1)
        {
            gameStatus.savedProperties.language = (int)LanguageDetection.GetDeviceLanguage();
        }

        textManager.SetCurrentLanguage((SuportedLanguages)gameStatus.savedProperties.language);


        ShowPublisherVideo();

        // Added last, after all services and saved state are in place.
        gameObject.AddComponent<UpdateManager>();






    }

    public void SetInterfaceToLoad(MenuInterfaces _interfaceToLoad)
    {
        interfaceToLoad = _interfaceToLoad;
    }

    public MenuInterfaces GetInterfaceToLoad()
    {
        return interfaceToLoad;
    }


    void AdClosed()
    {

        videoClosed = true;

    }

    public static bool useCameraMotion = false;

    void Update()
    {

        if (logoClosed)
        {
            logoClosed = false;

            if (useAds)
            {
                if (amazon)
                {
                    videoClosed = true;
                }
                else
                {
                    Debug.Log("SHOW FULL SCREEN AD");
                }
            }
            else
            {
                videoClosed = true;
            }

        }




        if (videoClosed)
        {
            videoClosed = false;
            // Example: with showTitleScreen on and the saved flag true, the cinematic scene loads
            // directly, without the loader's animation. Otherwise the title scene goes through the
            // loader with auto-transition, and in both cases menuToLoad is stored for later
            // retrieval.
            if (showTitleScreen)
            {
                DebugMessages.Write("Show Title Screen");

                showCinematic = gameStatus.savedProperties.showCinematic;

                if (showCinematic)
                {
                    try
                    {
                        // An operating system string with fewer than two dots throws here; the
                        // empty catch absorbs it, and only the debug line is lost.
                        string os = SystemInfo.operatingSystem.Split('.')[0] + "." + SystemInfo.operatingSystem.Split('.')[1];

                        DebugMessages.Write(os);
                    }
                    catch
                    {
                    }
                    // Cleared before the cinematic loads, so later reads of the saved properties
                    // show false.
                    gameStatus.savedProperties.showCinematic = false;
                    Application.LoadLevel(SceneNames.IntroCinematic.ToString());
                }
                else
                {
                    assetsLoader.LoadNewScene(titleScreenScene.ToString(), true, LoadingDirection.Default);

                }

                SetInterfaceToLoad(menuToLoad);
            }
            else
            {
                Debug.Log("NOT FIRST SCENE");

                // Delays one second, then reports an interface as loaded with a null name.
                Invoke("StartFromAnotherScene", 1);
            }

        }
    }



    void OnUserLoggedIn()
    {

    }



    void StartFromAnotherScene()
    {
        assetsLoader.TriggerInterfaceWasLoadedEvent(null);
    }





    void ShowPublisherVideo()
    {
        // With the video switched off there is no video manager; the logo follows at once.
        if (useVideo == false)
        {
            ShowDeveloperLogo();
            return;
        }

        // On completion, EndPublisherVideo unhooks itself, destroys the video and moves on to the
        // logo.
        videoManager.onVideoComplete += EndPublisherVideo;

        videoManager.ShowVideo();
    }

    void EndPublisherVideo()
    {
        // The video is done with: a repeat completion cannot show the logo again.
        videoManager.onVideoComplete -= EndPublisherVideo;
        videoManager.DestroyVideo();
        videoManager = null;
        ShowDeveloperLogo();
    }





    void ShowDeveloperLogo()
    {
        // With the logo switched off there is no logo manager; Update goes on as if it had closed.
        if (useLogo == false)
        {
            logoClosed = true;
            return;
        }
        // Spawns the logo prefab; the LogoManager component then raises the completion event that
        // sets logoClosed for Update.
        Instantiate(logo);
        logoManager.onLogoAnimationComplete += LogoAnimationIsComplete;
        logoManager.ShowLogo();

    }



    void InstantiateGamePlugins()
    {
        DebugMessages.Write("Instantiate game plugins");


    }



    void SetCurrentLanguage()
    {
        if (gameStatus.savedProperties.language == -1)
        {
            gameStatus.savedProperties.language = (int)LanguageDetection.GetDeviceLanguage();
        }

        // The language is set to English whatever was stored just above; StartGameManager applies
        // the saved language afterwards.
        textManager.SetCurrentLanguage(SuportedLanguages.EN);

    }

    void SetCurrentQuality()
    {

        // A value of -1 means no quality has been stored yet. A capable GPU gives level 1,
        // otherwise 0, and the choice is written back so later launches skip the check.
        if (gameStatus.savedProperties.quality == -1)
        {

            if (DeviceChecking.GPUCapability() == true)
            {
                DebugMessages.Write("HIGH QUALITY");
                gameStatus.savedProperties.quality = 1;
            }
            else
            {
                DebugMessages.Write("LOW QUALITY");
                gameStatus.savedProperties.quality = 0;
            }
        }

        DebugMessages.Write("QUALITY: " + gameStatus.savedProperties.quality);
        QualitySettings.SetQualityLevel(gameStatus.savedProperties.quality, true);
    }

    void LoadCloudData()
    {

        cloudSaveManager.onCloudLoadingDone += CloudLoadingIsDone;
        cloudSaveManager.CloudLoad();

    }

    void LoadLocalData()
    {

        //Local Load

        saveManger.onLoadingDone += LocalLoadingIsDone;

        SetGameStatus(new GameStatus());

        // The cast selects the SavedPacks overload of Load on the same SaveManager; the plain call
        // returns the properties object.
        gameStatus.LoadGameStatus(saveManger.Load(), ((ISave<SavedPacks>)saveManger).Load());

    }



    void VideoIsComplete()
    {
        DebugMessages.Write("Video closed event received ");
        videoClosed = true;
        videoManager.onVideoComplete -= VideoIsComplete;

        videoManager.DestroyVideo();        
        videoManager = null;
    }



    void LogoAnimationIsComplete()
    {
        DebugMessages.Write("Logo closed event received ");
        logoClosed = true;
        // Unhooking, destroying and nulling the manager make the completion act once; Update picks
        // up logoClosed on the next frame.
        logoManager.onLogoAnimationComplete -= LogoAnimationIsComplete;
        logoManager.DestroyLogo();
        logoManager = null;
    }


    void LanguageSetIsDone(LanguageMessages error)
    {
        DebugMessages.Write("Language set event received ->" + error);
    }

    void CloudLoadingIsDone(LoadMessages error)
    {
        cloudSaveManager.onCloudLoadingDone -= CloudLoadingIsDone;

        DebugMessages.Write("cloud load event received-> " + error);


        // Only a result other than SUCCESS triggers the local fallback.
        if (error == LoadMessages.SUCCESS)
        {

        }
        else
        {
            LoadLocalData();
        }

    }


    void LocalLoadingIsDone(LoadMessages error)
    {
        // Unhooks at once, so this handler runs once per LoadLocalData call.
        saveManger.onLoadingDone -= LocalLoadingIsDone;

        DebugMessages.Write("load event received-> " + error);


        if (error == LoadMessages.SUCCESS)
        {

        }
    }

    void OnGUI()
    {

    }
}
