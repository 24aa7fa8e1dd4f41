/*
 * Checks GameStatus's progression and shop rules. The progression tests use a status loaded from
 * fresh SavedProperties and SavedPacks, point it at a level with SetCurrentLevel, call
 * UnlockNextLevel, and then read back levels, worlds, packs and the current level properties. The
 * shop tests work on the status of a started game, so they call StartGame first, because Status
 * reads it through GameManager.Instance. All indices are pack, world, level.
 */
using Xunit;

/// <summary>
/// J4: GameStatus's rules for levels, worlds and packs, coins, car upgrades and skins.
/// </summary>
public class GameStatusRulesTests : GameTest
{
    /// <summary>
    /// Builds a status without starting the game. Loading empty saved objects gives the starting
    /// progression the tests below build on, for example pack 1 being locked.
    /// </summary>
    static GameStatus NewStatus()
    {
        GameStatus status = new GameStatus();
        status.LoadGameStatus(new SavedProperties(), new SavedPacks());
        return status;
    }

    [Fact]
    public void FinishingALevelUnlocksTheNextOneInItsWorld()
    {
        GameStatus status = NewStatus();
        // Level 2 of world 0 in pack 1. UnlockNextLevel marks it done, opens level 3 of the same
        // world and makes level 3 current.
        status.SetCurrentLevel(1, 0, 2);

        status.UnlockNextLevel();

        Assert.True(status.GetLevel(1, 0, 2).levelDone);
        Assert.False(status.GetLevel(1, 0, 3).levelLocked);
        Assert.Equal(3, status.GetCurretnLevelProperties().currentLevel);
    }

    [Fact]
    public void TheLastLevelOfAWorldOpensTheNextWorld()
    {
        GameStatus status = NewStatus();
        // The asserts show that (0,1,1) is the last level of world 1. Finishing it marks the world
        // done, opens world 2 and its level 0, and moves the current position there.
        status.SetCurrentLevel(0, 1, 1);

        status.UnlockNextLevel();

        Assert.True(status.GetWorld(0, 1).done);
        Assert.False(status.GetWorld(0, 2).locked);
        Assert.False(status.GetLevel(0, 2, 0).levelLocked);
        CurrentLevelProperties current = status.GetCurretnLevelProperties();
        Assert.Equal(2, current.currentWorld);
        Assert.Equal(0, current.currentLevel);
    }

    [Fact]
    public void TheLastLevelOfAPackOpensTheNextPackWithItsStoryOnce()
    {
        GameStatus status = NewStatus();
        // Worlds 0 and 1 are marked done so that finishing the last level of world 2 completes the
        // whole pack. showStory starts false so the later assert proves that UnlockNextLevel set
        // it.
        status.GetWorld(0, 0).done = true;
        status.GetWorld(0, 1).done = true;
        status.showStory = false;
        status.SetCurrentLevel(0, 2, 1);

        status.UnlockNextLevel();

        Assert.True(status.GetPack(0).done);
        Assert.False(status.GetPack(1).locked);
        Assert.False(status.GetWorld(1, 0).locked);
        Assert.False(status.GetLevel(1, 0, 0).levelLocked);
        Assert.True(status.showStory);
        // The saved story flag for pack 1 is cleared, so that pack's story plays only once.
        Assert.False(status.savedProperties.showStory[1]);
        Assert.Equal(1, status.GetCurretnLevelProperties().currentPack);
        Assert.False(status.gameDone);
    }

    [Fact]
    public void APackWithAWorldLeftOpenIsNotDoneAndTheLastPackEndsTheGame()
    {
        GameStatus status = NewStatus();
        status.SetCurrentLevel(0, 2, 1);
        // The earlier worlds are still open, so pack 0 is not done and pack 1 stays locked.
        // GetLevel() still returns a level.
        status.UnlockNextLevel();
        Assert.False(status.GetPack(0).done);
        Assert.True(status.GetPack(1).locked);
        Assert.NotNull(status.GetLevel());

        // Pack 4 is the last pack and (4,2,4) is its last level. Once every world of that pack is
        // done, finishing that level sets gameDone.
        foreach (World world in status.GetPack(4).worlds)
        {
            world.done = true;
        }
        status.SetCurrentLevel(4, 2, 4);
        status.UnlockNextLevel();
        Assert.True(status.gameDone);
    }

    [Fact]
    public void TheLastPlayableLevelIsTheFirstOpenOneNotDone()
    {
        GameStatus status = NewStatus();
        // Level 0 is done and level 1 is open but not done, so the search lands on (0,0,1).
        status.GetLevel(0, 0, 0).levelDone = true;
        status.GetLevel(0, 0, 1).levelLocked = false;

        CurrentLevelProperties last = status.DetermineLastPlayableLevel();

        Assert.Equal(0, last.currentPack);
        Assert.Equal(0, last.currentWorld);
        Assert.Equal(1, last.currentLevel);
    }

    [Fact]
    public void UnlockingAllOrOnePackageOpensEveryLevelAndSkipsTheTutorials()
    {
        // Opening pack 2 opens it down to its last level (2,2,4) and leaves pack 3 locked.
        // isAllUnLock(2) is still false after opening this single pack.
        StartGame();
        Status.UnLockCurrentPackage(2);
        Assert.False(Status.GetPack(2).locked);
        Assert.False(Status.GetLevel(2, 2, 4).levelLocked);
        Assert.True(Status.GetPack(3).locked);
        Assert.False(Status.isAllUnLock(2));

        // UnLockAll opens every pack without marking any as done. It also clears the fire tutorial
        // flag and the story flag of pack 0.
        Status.UnLockAll();
        Assert.All(Status.AllPacks, pack => Assert.False(pack.locked));
        Assert.False(Status.GetPack(0).done);
        Assert.True(Status.isAllUnLock(4));
        Assert.False(Status.GetLevel(4, 2, 4).levelLocked);
        Assert.False(Status.savedProperties.showFireTutorial);
        Assert.False(Status.savedProperties.showStory[0]);
    }

    [Fact]
    public void TheCurrentUpgradeIsTheLastOneBoughtUntilAllAreBought()
    {
        StartGame();
        // Upgrade 1 with colour 0 on car 0 costs 25. After buying colour 0 and then colour 1, the
        // car holds upgrade 1 and colour 1, so the last purchase is current. Car 2 is untouched
        // and stays at upgrade 0.
        Assert.Equal(25, Status.getUpgradePrice(0, 1, 0));

        Status.SetCarUpgrade(0, 1, 0);
        Status.SetCarUpgrade(0, 1, 1);
        CarUpgrade upgrade = Status.GetCarUpgrade(0);
        Assert.Equal(1, upgrade.currentUpgrade);
        Assert.Equal(1, upgrade.currentColor);
        Assert.Equal(0, Status.GetCarUpgrade(2).currentUpgrade);
        Assert.False(Status.isMaxByCurrentCar(0));

        // After AllLevelUpgrade, car 0 reports upgrade 2 and colour 9 and counts as maxed.
        Status.AllLevelUpgrade(0);
        Assert.True(Status.isMaxByCurrentCar(0));
        Assert.Equal(2, Status.GetCarUpgrade(0).currentUpgrade);
        Assert.Equal(9, Status.GetCarUpgrade(0).currentColor);
    }

    [Fact]
    public void SkinsAreBoughtChosenAndUnlockedTogether()
    {
        StartGame();
        // Skin 9 costs 50 until it is bought, then 0. Choosing skin 4 also makes its price 0. Not
        // every skin is unlocked until AllLevelSkins runs.
        Assert.Equal(50, Status.GetSkinPrice(9));

        Status.BuySkin(9);
        Assert.Equal(0, Status.GetSkinPrice(9));
        Status.SetCurrentSkin(4);
        Assert.Equal(4, Status.GetCurrentSkin());
        Assert.Equal(0, Status.GetSkinPrice(4));
        Assert.False(Status.isAllSkinsUnLock());

        Status.AllLevelSkins();
        Assert.True(Status.isAllSkinsUnLock());
    }
}
