/*
 * Plays Pack0_World0_Level0 through LevelScene's Play, drives it with triggers, clicks, keys,
 * damage and engine time, and checks what follows. That covers the popups, HUD texts,
 * Time.timeScale, GameStatus progress and the next scene. Load waits until the loader reports that
 * named scene or interface, so each test reads state after the change has taken place.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J22 and J27: a level from its start to its ends (finish, pause menu, out of time, death) and the
/// popups and view that end it.
/// </summary>
public class LevelPlayTests : LevelScene
{
    [Fact]
    public void TheLevelCountsDownThenItsClockRunsAndTheFinishCompletesIt()
    {
        // With countdown off, the test sees the countdown object and the full clock before the
        // count ends.
        Play(countdown: false);
        Assert.NotNull(GameObject.Find("InGameInterface(Clone)"));
        Assert.NotNull(GameObject.Find("TimeCounter(Clone)"));
        Assert.Equal("30:00", Text("TimeText").text);
        Assert.True(Engine.RunUntil(() => !Level.isCounting));
        Engine.RunFor(1.5f);
        // Once the countdown is over, the clock ticks and the countdown object is gone.
        Assert.Equal("29:59", Text("TimeText").text);
        Assert.Null(GameObject.Find("TimeCounter(Clone)"));

        Touch(Place("Coins", "Coin", 5));
        Touch(Place("Finish", "Finish", 10));
        Engine.Frame();
        Assert.NotNull(GameObject.Find(PopupNames.LevelCompleted_Popup.ToString()));
        // The one coin shows on the popup and in the total, and the level's progress is recorded.
        Assert.Equal("1", Text("CoinsValueText").text);
        Assert.Equal(1, Status.GetTotalCoins());
        Assert.True(Status.GetLevel(0, 0, 0).levelDone);
        Assert.False(Status.GetLevel(0, 0, 1).levelLocked);

        Click(AllButtons.MenuButton_InGameLevelCompletedPopup.ToString());
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == SceneNames.Garage_Small.ToString()));
        Assert.Equal(MenuInterfaces.LevelSelect, GameManager.Instance.GetInterfaceToLoad());
        // RestartGame keeps the same PlayerPrefs, so level 1 being open shows the progress was
        // saved.
        Assert.False(RestartGame().GetGameStatus().GetLevel(0, 0, 1).levelLocked);
    }

    [Fact]
    public void RestartingAFinishedLevelPlaysItFromItsOwnPlaceAgain()
    {
        Play();
        Touch(Place("Finish", "Finish", 10));
        // Finishing moves the current level to 1. Restarting from the completed popup puts both
        // the status and the level's old properties back on level 0.
        Assert.Equal(1, Status.GetCurretnLevelProperties().currentLevel);
        Load(Scene, () => Click(AllButtons.RestartButton_InGameLevelCompletedPopup.ToString()));
        Assert.Equal(0, Status.GetCurretnLevelProperties().currentLevel);
        Assert.Equal(0, Level.GetOldLevelProperties().currentLevel);
    }

    [Fact]
    public void ThePauseMenuStandsTheGameResumesItAfterACountdownRestartsTheLevelAndLeavesForTheGarage()
    {
        Play();
        Click(AllButtons.MenuButton_InGameInterface.ToString());
        Assert.NotNull(GameObject.Find(PopupNames.InGameMenu_Popup.ToString()));
        // The pause menu sets the time scale to 0, so two seconds of frames leave the clock where
        // it was.
        Assert.Equal(0, Time.timeScale);
        float clock = Level.GetTimeManager().GetFloatTime();
        Engine.RunFor(2);
        Assert.Equal(clock, Level.GetTimeManager().GetFloatTime());

        // Resuming closes the menu and shows the countdown. The time scale returns to 1 only after
        // it, and the clock then drops below its paused value.
        Click(AllButtons.ResumeButton_InGameMenuPopup.ToString());
        Engine.Frame();
        Assert.Null(GameObject.Find(PopupNames.InGameMenu_Popup.ToString()));
        Assert.NotNull(GameObject.Find("TimeCounter(Clone)"));
        Assert.True(Engine.RunUntil(() => Time.timeScale == 1));
        Engine.RunFor(1);
        Assert.True(Level.GetTimeManager().GetFloatTime() < clock);
        Touch(Place("Coins", "Coin", 5));
        Assert.Equal(1, LevelController.coinsLocal);

        // A restart from the pause menu adds one to the restart count.
        int restarts = LevelController.nrOfRestarts;
        Click(AllButtons.MenuButton_InGameInterface.ToString());
        Load(Scene, () => Click(AllButtons.RestartButton_InGameMenuPopup.ToString()));
        Assert.Equal(restarts + 1, LevelController.nrOfRestarts);
        Assert.True(Engine.RunUntil(() => !Level.isCounting));
        Click(AllButtons.MenuButton_InGameInterface.ToString());
        // Leaving for the garage from the pause menu restores the time scale to 1 and asks for the
        // level select.
        Load(SceneNames.Garage_Small.ToString(), () => Click(AllButtons.MenuButton_InGameMenuPopup.ToString()));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(MenuInterfaces.LevelSelect, GameManager.Instance.GetInterfaceToLoad());
    }

    [Fact]
    public void EscapeHeldForSomeFramesOpensThePauseMenuOnce()
    {
        Play();
        // Holding Escape for five frames opens the menu only once.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frames(5);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal(1, Count(PopupNames.InGameMenu_Popup.ToString()));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AtZeroTheClockRunsOutOnceAndTheContinuePopupLeavesForTheGarage()
    {
        // The level time is set in setup, before the level reads it. After 2 seconds the clock
        // shows red. At zero it shows 00:00, the time scale is 0 and exactly one continue popup
        // exists.
        Play(setup: level => Status.GetLevel(0, 0, 0).levelTime = 6);
        Engine.RunFor(2);
        Assert.Equal(Color.red, Text("TimeText").color);
        Assert.True(Engine.RunUntil(() => GameObject.Find(PopupNames.LevelFailedContinue_Popup.ToString()) != null));
        Engine.RunFor(1);
        Assert.Equal("00:00", Text("TimeText").text);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count(PopupNames.LevelFailedContinue_Popup.ToString()));
        Load(SceneNames.Garage_Small.ToString(), () => Click(AllButtons.MenuButton_InGameLevelCompletedPopup.ToString()));
    }

    [Fact]
    public void DamageLowersTheLifeAndAtZeroTheCarIsDeadAndTheGameOverViewTakesTheInterfacesPlace()
    {
        Play();
        // 60 damage takes the life from 100 to 40 and shows the damage indicator, which is gone a
        // second later.
        Level.GetPlayerController().ApplyDamage(60);
        Assert.Equal("40", Text("HealthText").text);
        Assert.True(GameObject.Find("DamageIndicator").activeSelf);
        Engine.RunFor(1);
        Assert.Null(GameObject.Find("DamageIndicator"));

        // 40 more damage brings the life to 0. The car is dead and GameOver replaces the in-game
        // interface. Negative damage afterwards leaves the life at 0.
        Load(GUIInterfaceNames.GameOver.ToString(), () => Level.GetPlayerController().ApplyDamage(40));
        Assert.True(LevelController.carDead);
        Assert.Null(GameObject.Find("InGameInterface(Clone)"));
        Level.GetPlayerController().ApplyDamage(-30);
        Assert.Equal(0, LevelController.carLife);
        Load(SceneNames.TitleScreen.ToString(), () => Click(AllButtons.MainMenuButton_GameOver.ToString()));
    }

    [Fact]
    public void FinishingTheLastLevelCompletesTheGame()
    {
        // Pack 4's worlds are done and the current level is set to its last level in setup, so the
        // finish completes the game.
        Play(setup: level =>
        {
            Status.GetPack(4).worlds.ForEach(world => world.done = true);
            Status.SetCurrentLevel(4, 2, 4);
        });
        Touch(Place("Finish", "Finish", 10));
        Engine.Frame();
        Assert.True(Status.gameDone);
        Assert.NotNull(GameObject.Find(PopupNames.GameCompleted_Popup.ToString()));
        Load(SceneNames.TitleScreen.ToString(), () => Click(AllButtons.MenuButton_InGameGameCompletedPopup.ToString()));

        // A level played again once the game is done shows the level completed.
        Load(Scene);
        Assert.True(Engine.RunUntil(() => !Level.isCounting));
        Touch(Place("Finish", "Finish", 10));
        Engine.Frame();
        Assert.NotNull(GameObject.Find(PopupNames.LevelCompleted_Popup.ToString()));
        Assert.Null(GameObject.Find(PopupNames.GameCompleted_Popup.ToString()));
    }
}
