using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a level from the level scene's scripts object: sets it up from GameStatus, counts down
/// ("TimeCounter"), then the clock runs and the current car moves with the player's input until
/// the finish (level complete), the car's death (game over) or the end of the clock (out of time).
/// Pause and resume, the level's tutorials, and the way back to the garage.
/// </summary>
public class LevelController : Singleton<LevelController>, ILevelController
{
    public static int nrOfRestarts;
    public static int restartsToShowAd;
    public static bool carDead;
    public static int xpLocal;
    public static int coinsLocal;
    public static float carLife;
    /// <summary>
    /// The coins the last finished level earned.
    /// </summary>
    public static int oldCoins;
    public static CarScriptChanged onCarScriptChanged;
    static string lastLevel;

    /// <summary>
    /// The tutorial the level scene holds (tutorial_gun or tutorial_drill), while the save still
    /// shows it; then the tutorial running.
    /// </summary>
    public TutorialType WhatTutorialType;
    public bool IsTutorial;
    public bool isCounting;
    public GameObject inGameInterfaceGo;
    public TutorialManager tutorialManager;
    public float countdownTime = 3f;

    GameStatus gameStatus;
    ILoader loader;
    CurrentLevelProperties oldLevelProperties = new CurrentLevelProperties();
    TimeManager timeManager;
    PlayerInputController playerInputController;
    GenericCar currentCar;
    TransformController transformController;
    float timeScale = 1;
    bool playing;

    /// <summary>
    /// Keeps the level's place before play (a restart goes back to it), counts restarts, gives the
    /// items their bonuses, sets the clock to the level's time, and builds the player's input and
    /// the in-game interface.
    /// </summary>
    new void Start()
    {
        base.Start();
        gameStatus = Singleton<GameManager>.Instance.GetGameStatus();
        loader = Singleton<GameManager>.Instance.GetAssetLoader();
        CurrentLevelProperties current = gameStatus.GetCurretnLevelProperties();
        oldLevelProperties.currentPack = current.currentPack;
        oldLevelProperties.currentWorld = current.currentWorld;
        oldLevelProperties.currentLevel = current.currentLevel;
        nrOfRestarts = Application.loadedLevelName == lastLevel ? nrOfRestarts + 1 : 0;
        lastLevel = Application.loadedLevelName;

        carDead = false;
        carLife = GenericCar.maxLife;
        CarTransformManager.currentTransform = (int)CarTransforms.Truck;
        PlayerInputView.currentTransformTaste = 1;
        timeManager = new TimeManager();
        timeManager.SetPositiveOrNegativeCounter(false);
        timeManager.StartTimer(gameStatus.GetLevel().levelTime + SetItemBonuses());
        timeManager.PauseTimer();
        transformController = FindObjectOfType<TransformController>();
        tutorialManager = gameObject.AddComponent<TutorialManager>();

        playerInputController = new PlayerInputController();
        inGameInterfaceGo = Instantiate(Resources.Load("Interfaces/" + GUIInterfaceNames.InGameInterface)) as GameObject;
        foreach (SliderPlayerController slider in inGameInterfaceGo.GetComponentsInChildren<SliderPlayerController>())
        {
            slider.onSliderWasMoved += playerInputController.Tilt;
            slider.onSliderWasReleased += playerInputController.StopTilt;
        }
        GameObject.Find("Truck").GetComponent<PlayerInputView>().InitiatePlayerInput(playerInputController);
        StartCoroutine(BeginLevel());
    }

    /// <summary>
    /// The skin's and VIP's bonuses, as NavigationBarScript.UpdateCurSkin tells them: skin 9 +20%
    /// damage, 10 +20% speed, 11 +30% coins, 12 +10 s, 13 +15% damage and speed, +20% coins and
    /// +5 s; VIP +10% damage and speed, +20% coins. Returns the extra seconds.
    /// </summary>
    float SetItemBonuses()
    {
        int skin = gameStatus.GetCurrentSkin();
        bool vip = gameStatus.savedProperties.isVIP;
        ItemManager.damageRate = 1f;
        ItemManager.speedRate = 1f;
        ItemManager.skin9effect = skin == 9 ? 1.2f : 1f;
        ItemManager.skin10effect = skin == 10 ? 1.2f : 1f;
        ItemManager.skin11effect = skin == 11 ? 1.3f : 1f;
        ItemManager.skin13effect1 = skin == 13 ? 1.15f : 1f;
        ItemManager.skin13effect2 = skin == 13 ? 1.15f : 1f;
        ItemManager.skin13effect3 = skin == 13 ? 1.2f : 1f;
        ItemManager.vipeffect1 = vip ? 1.1f : 1f;
        ItemManager.vipeffect2 = vip ? 1.1f : 1f;
        ItemManager.vipeffect3 = vip ? 1.2f : 1f;
        return skin == 12 ? 10 : (skin == 13 ? 5 : 0);
    }

    IEnumerator BeginLevel()
    {
        yield return StartCoroutine(Countdown());
        StartGame();
    }

    /// <summary>
    /// Counted in real time, as the game may stand still meanwhile.
    /// </summary>
    IEnumerator Countdown()
    {
        isCounting = true;
        GameObject timeCounter = Instantiate(Resources.Load("Interfaces/TimeCounter")) as GameObject;
        float end = Time.realtimeSinceStartup + countdownTime;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
        Destroy(timeCounter);
        isCounting = false;
    }

    /// <summary>
    /// The car takes its first form at once (its form script and the transform buttons take input
    /// from then on), the clock runs, and the level's tutorial shows its arrow.
    /// </summary>
    public void StartGame()
    {
        transformController.StartNewTransform(CarTransformManager.currentTransform, true);
        timeManager.ResumeTimer();
        playing = true;
        if (WhatTutorialType == TutorialType.tutorial_gun && gameStatus.savedProperties.showFireTutorial)
        {
            tutorialManager.ShowFireArrow(TransformButtons.GunButton.ToString());
        }
        else if (WhatTutorialType == TutorialType.tutorial_drill && gameStatus.savedProperties.showDrillTutorial)
        {
            tutorialManager.ShowFireArrow(TransformButtons.DrillButton.ToString());
        }
        else
        {
            WhatTutorialType = TutorialType.tutorial_none;
        }
    }

    void Update()
    {
        if (playing)
        {
            currentCar.Move(playerInputController.GetInput());
        }
    }

    public ICar GetPlayerController()
    {
        return currentCar;
    }

    public IPlayerInput GetPlayerInputController()
    {
        return playerInputController;
    }

    public TimeManager GetTimeManager()
    {
        return timeManager;
    }

    public TransformController GetTransformController()
    {
        return transformController;
    }

    public CurrentLevelProperties GetOldLevelProperties()
    {
        return oldLevelProperties;
    }

    /// <summary>
    /// The level listens to the current car's death and finish.
    /// </summary>
    public void SetCurrentCar(GenericCar car)
    {
        if (currentCar != null)
        {
            currentCar.onCarIsDead -= GameOver;
            currentCar.onFinishReached -= LevelComplete;
        }
        currentCar = car;
        currentCar.onCarIsDead += GameOver;
        currentCar.onFinishReached += LevelComplete;
    }

    public void TriggerCarScriptChangedEvent(GenericCar car)
    {
        SetCurrentCar(car);
        if (onCarScriptChanged != null)
        {
            onCarScriptChanged(car);
        }
    }

    /// <summary>
    /// The game stands still and the in-game interface takes no clicks (closing a popup it opened
    /// gives them back).
    /// </summary>
    public void PauseGame()
    {
        if (Time.timeScale != 0)
        {
            timeScale = Time.timeScale;
        }
        Time.timeScale = 0;
        timeManager.PauseTimer();
        playing = false;
        inGameInterfaceGo.GetComponent<InGameInterfaceView>().DisableGenericInterfaceView(false);
    }

    public void ResumeGame()
    {
        ResumeWithScale();
        timeManager.ResumeTimer();
        playing = true;
    }

    public void ResumeGameWithCounter()
    {
        StartCoroutine(ResumeAfterCountdown());
    }

    IEnumerator ResumeAfterCountdown()
    {
        yield return StartCoroutine(Countdown());
        ResumeGame();
    }

    /// <summary>
    /// Back to the time scale the game had before it stood still.
    /// </summary>
    public void ResumeWithScale()
    {
        Time.timeScale = timeScale;
    }

    /// <summary>
    /// Once, when the clock reaches 0 in play: the game stands and the continue popup opens.
    /// </summary>
    public void OutOfTime()
    {
        if (playing)
        {
            PauseGame();
            loader.LoadPopup(PopupNames.LevelFailedContinue_Popup.ToString(), gameObject);
        }
    }

    /// <summary>
    /// The clock starts again from the level's time.
    /// </summary>
    public void ResumeOutOfTime()
    {
        timeManager.ResetTimer();
        ResumeGame();
    }

    /// <summary>
    /// The finish, in play: the level's coins (with the coin bonuses) and xp are added, the next
    /// level unlocked and saved; the level-completed popup, or the game-completed one when this
    /// finish completed the game.
    /// </summary>
    public void LevelComplete()
    {
        if (!playing)
        {
            return;
        }
        playing = false;
        timeManager.PauseTimer();
        inGameInterfaceGo.GetComponent<InGameInterfaceView>().DisableGenericInterfaceView(false);
        oldCoins = Mathf.RoundToInt(coinsLocal * ItemManager.skin11effect * ItemManager.skin13effect3 * ItemManager.vipeffect3);
        gameStatus.AddTotalCoins(oldCoins);
        gameStatus.AddTotalXP(xpLocal);
        bool gameWasDone = gameStatus.gameDone;
        gameStatus.UnlockNextLevel();
        gameStatus.SaveGameStatus();
        if (gameStatus.gameDone && !gameWasDone)
        {
            GameComplete();
        }
        else
        {
            loader.LoadPopup(PopupNames.LevelCompleted_Popup.ToString(), gameObject);
        }
    }

    public void GameComplete()
    {
        loader.LoadPopup(PopupNames.GameCompleted_Popup.ToString(), gameObject);
    }

    /// <summary>
    /// The car is dead: the game-over interface takes the in-game interface's place.
    /// </summary>
    public void GameOver()
    {
        playing = false;
        timeManager.PauseTimer();
        inGameInterfaceGo.GetComponent<InGameInterfaceView>().DisableGenericInterfaceView(false);
        loader.LoadNewInterface(GUIInterfaceNames.GameOver, inGameInterfaceGo, true, LoadingDirection.Default);
    }

    /// <summary>
    /// Back to the garage's level select, where the next level waits.
    /// </summary>
    public void LoadNextGameScene()
    {
        Time.timeScale = 1;
        Singleton<GameManager>.Instance.SetInterfaceToLoad(MenuInterfaces.LevelSelect);
        loader.LoadNewScene(SceneNames.Garage_Small.ToString(), true, LoadingDirection.Default);
    }

    /// <summary>
    /// The tutorial is done and play goes on: the gun's tutorial is not shown again (PlayerInputView
    /// clears the drill's and the helicopter's), and the save keeps it.
    /// </summary>
    public void GoOnGameExitTutorial()
    {
        if (WhatTutorialType == TutorialType.tutorial_gun)
        {
            gameStatus.savedProperties.showFireTutorial = false;
        }
        gameStatus.SaveGameStatus();
        GoOnGameExitWithOutTutorial();
    }

    public void GoOnGameExitWithOutTutorial()
    {
        IsTutorial = false;
        WhatTutorialType = TutorialType.tutorial_none;
        tutorialManager.DestroyFireArrow();
    }

    /// <summary>
    /// The gun's fire tutorial: the game stands until fire is pressed.
    /// </summary>
    public void GunGameTutorial()
    {
        StandForTutorial();
    }

    /// <summary>
    /// The helicopter's up tutorial: the game stands until fire (up) is pressed.
    /// </summary>
    public void InGameTutorial()
    {
        StandForTutorial();
    }

    void StandForTutorial()
    {
        IsTutorial = true;
        timeScale = Time.timeScale;
        Time.timeScale = 0;
    }

    public void ShowFireArrow()
    {
        tutorialManager.ShowFireArrow(AllButtons.FireButton_InGameInterface.ToString());
    }

    public void ShowUpArrow()
    {
        tutorialManager.ShowUpArrow();
    }
}
