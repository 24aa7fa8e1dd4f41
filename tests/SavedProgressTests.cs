/*
 * Checks that progress saved through Status survives a restart. One test changes coins, an
 * upgrade, a skin, a level and a pack, then saves and reads each back after RestartGame. The other
 * test checks what a first start holds.
 */
using Xunit;

/// <summary>
/// J3: the progress GameStatus saves through SaveManager is what the next start reads back.
/// </summary>
public class SavedProgressTests : GameTest
{
    [Fact]
    public void TheNextStartReadsBackTheSavedProgress()
    {
        StartGame();
        Status.ReceiveCoins(250);
        Status.SetCarUpgrade(1, 1, 0);
        Status.BuySkin(3);
        Status.SetCurrentSkin(3);
        Status.UnlockNextLevel();
        Status.AllPacks[3].locked = false;
        // SaveGameStatus must run before RestartGame, because the asserts below read what the new
        // start loads.
        Status.SaveGameStatus();

        RestartGame();

        Assert.Equal(250, Status.GetTotalCoins());
        Assert.Equal(1, Status.GetCarUpgrade(1).currentUpgrade);
        // A bought skin reads back with price 0.
        Assert.Equal(0, Status.GetSkinPrice(3));
        Assert.Equal(3, Status.GetCurrentSkin());
        Assert.True(Status.GetLevel(0, 0, 0).levelDone);
        Assert.False(Status.GetLevel(0, 0, 1).levelLocked);
        Assert.False(Status.AllPacks[3].locked);
        Assert.True(Status.AllPacks[4].locked);
    }

    [Fact]
    public void AFirstStartGetsTheDefaults()
    {
        StartGame();

        Assert.Equal(0, Status.GetTotalCoins());
        Assert.False(Status.AllPacks[0].locked);
        Assert.All(Status.AllPacks.GetRange(1, 4), pack => Assert.True(pack.locked));
        Assert.False(Status.GetLevel(0, 0, 0).levelLocked);
        Assert.True(Status.GetLevel(0, 0, 1).levelLocked);
    }
}
