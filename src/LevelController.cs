using UnityEngine;

public class LevelController : Singleton<LevelController>, ILevelController
{
    public static int nrOfRestarts;
    public static int restartsToShowAd;
    public static bool carDead;
    public static int xpLocal;
    public static int coinsLocal;
    public static float carLife;
    public static int oldCoins;
    public static CarScriptChanged onCarScriptChanged;

    public TutorialType WhatTutorialType;
    public bool IsTutorial;
    public bool isCounting;
    public GameObject inGameInterfaceGo;
    public TutorialManager tutorialManager;

    public ICar GetPlayerController() { throw new System.NotImplementedException(); }
    public IPlayerInput GetPlayerInputController() { throw new System.NotImplementedException(); }
    public TimeManager GetTimeManager() { throw new System.NotImplementedException(); }
    public TransformController GetTransformController() { throw new System.NotImplementedException(); }
    public CurrentLevelProperties GetOldLevelProperties() { throw new System.NotImplementedException(); }
    public void SetCurrentCar(GenericCar car) { throw new System.NotImplementedException(); }
    public void TriggerCarScriptChangedEvent(GenericCar car) { throw new System.NotImplementedException(); }
    public void StartGame() { throw new System.NotImplementedException(); }
    public void PauseGame() { throw new System.NotImplementedException(); }
    public void ResumeGame() { throw new System.NotImplementedException(); }
    public void ResumeGameWithCounter() { throw new System.NotImplementedException(); }
    public void ResumeWithScale() { throw new System.NotImplementedException(); }
    public void OutOfTime() { throw new System.NotImplementedException(); }
    public void ResumeOutOfTime() { throw new System.NotImplementedException(); }
    public void LevelComplete() { throw new System.NotImplementedException(); }
    public void GameComplete() { throw new System.NotImplementedException(); }
    public void GameOver() { throw new System.NotImplementedException(); }
    public void LoadNextGameScene() { throw new System.NotImplementedException(); }
    public void GoOnGameExitTutorial() { throw new System.NotImplementedException(); }
    public void GoOnGameExitWithOutTutorial() { throw new System.NotImplementedException(); }
    public void GunGameTutorial() { throw new System.NotImplementedException(); }
    public void InGameTutorial() { throw new System.NotImplementedException(); }
    public void ShowFireArrow() { throw new System.NotImplementedException(); }
    public void ShowUpArrow() { throw new System.NotImplementedException(); }
}
