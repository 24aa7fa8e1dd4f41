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
        Play(countdown: false);
        Assert.NotNull(GameObject.Find("InGameInterface(Clone)"));
        Assert.NotNull(GameObject.Find("TimeCounter(Clone)"));
        Assert.Equal("30:00", Text("TimeText").text);
        Assert.True(Engine.RunUntil(() => !Level.isCounting));
        Engine.RunFor(1.5f);
        Assert.Equal("29:59", Text("TimeText").text);
        Assert.Null(GameObject.Find("TimeCounter(Clone)"));

        Touch(Place("Coins", "Coin", 5));
        Touch(Place("Finish", "Finish", 10));
        Engine.Frame();
        Assert.NotNull(GameObject.Find(PopupNames.LevelCompleted_Popup.ToString()));
        Assert.Equal("1", Text("CoinsValueText").text);
        Assert.Equal(1, Status.GetTotalCoins());
        Assert.True(Status.GetLevel(0, 0, 0).levelDone);
        Assert.False(Status.GetLevel(0, 0, 1).levelLocked);

        Click(AllButtons.MenuButton_InGameLevelCompletedPopup.ToString());
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == SceneNames.Garage_Small.ToString()));
        Assert.Equal(MenuInterfaces.LevelSelect, GameManager.Instance.GetInterfaceToLoad());
        Assert.False(RestartGame().GetGameStatus().GetLevel(0, 0, 1).levelLocked);
    }
}
