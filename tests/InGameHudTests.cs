/*
 * Plays the level scene with a setup that changes saved properties before the level is built, then
 * drives the HUD. The tests touch placed triggers or click the three item buttons, and read the
 * HUD texts, LevelController's counters, ItemManager's damage rate and the time manager's clock.
 * Engine.RunFor lets item effects run out so their end can be checked.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J25: the HUD's life, coins and clock with the collectables, the skin and VIP bonuses, and the
/// three items with their cooldown masks and effects.
/// </summary>
public class InGameHudTests : LevelScene
{
    [Fact]
    public void CollectablesShowOnTheHudAndTheSkinAndVipBonusesShowAndAddToTheCoins()
    {
        Play(setup: level =>
        {
            // Skin 11 and VIP are set in setup, before the level starts, so the bonus text already
            // shows both.
            Status.savedProperties.currentSkin = 11;
            Status.savedProperties.isVIP = true;
        });
        Assert.Equal("伤害+10% 速度+10% 金币+50% ", Text("PowerEffectText").text);
        // The triggers sit at different x positions, so each Touch reaches only one of them.
        Touch(Place("Coins", "Coin", 5));
        Assert.Equal("1", Text("CoinsText").text);
        Touch(Place("Artefact", "Artefact", 10));
        Assert.Equal(100, LevelController.xpLocal);
        float clock = Level.GetTimeManager().GetFloatTime();
        Touch(Place("TimeBonus", "Bonus", 15));
        // The time bonus adds 10 seconds, compared to one decimal place.
        Assert.Equal(clock + 10, Level.GetTimeManager().GetFloatTime(), 1);
        // Life goes from 100 to 50, and the life pickup brings it to 80.
        Level.GetPlayerController().ApplyDamage(50);
        Touch(Place("Life", "Life", 20));
        Assert.Equal("80", Text("HealthText").text);

        Touch(Place("Finish", "Finish", 25));
        // Only one coin was touched, yet the total is 2. The skin and VIP bonuses raise the coins
        // credited at the finish.
        Assert.Equal(2, Status.GetTotalCoins());
        Assert.Equal(100, Status.GetTotalXP());
    }

    [Fact]
    public void ItemsWorkWhileThereAreSomeLeftAndDoNothingAfter()
    {
        Play(setup: level =>
        {
            // One of each item, so the first use of an item uses up its stock.
            Status.savedProperties.propPowerCount = 1;
            Status.savedProperties.propMaintainCount = 1;
            Status.savedProperties.propTimeCount = 1;
        });
        Assert.Equal("x1", Text("Item1Num").text);
        Click(AllButtons.InGameItem1.ToString());
        Assert.Equal("x0", Text("Item1Num").text);
        Assert.Equal(1.2f, ItemManager.damageRate);
        Assert.True(GameObject.Find("IconMask1").GetComponent<RectMaskEffect>().isRunning);
        Assert.StartsWith("伤害+20%", Text("PowerEffectText").text);
        // The power effect ends before 11.5 seconds. After that the damage rate is back to 1 and
        // the text is empty.
        Engine.RunFor(11.5f);
        Assert.Equal(1f, ItemManager.damageRate);
        Assert.Equal("", Text("PowerEffectText").text);

        Level.GetPlayerController().ApplyDamage(50);
        // Item 2 restores 30 life, from 50 to 80, and spawns its effect. Item 3 adds 10 seconds to
        // the clock.
        Click(AllButtons.InGameItem2.ToString());
        Assert.Equal("80", Text("HealthText").text);
        Assert.NotNull(GameObject.Find("HpEffect(Clone)"));
        float clock = Level.GetTimeManager().GetFloatTime();
        Click(AllButtons.InGameItem3.ToString());
        Assert.Equal(clock + 10, Level.GetTimeManager().GetFloatTime(), 0);
        Assert.Equal(0, Status.savedProperties.propTimeCount);

        // With no items left, the clicks change neither the life nor the clock (compared to whole
        // seconds), and the counter still reads x0.
        Engine.RunFor(1.5f);
        clock = Level.GetTimeManager().GetFloatTime();
        Click(AllButtons.InGameItem2.ToString());
        Click(AllButtons.InGameItem3.ToString());
        Assert.Equal("80", Text("HealthText").text);
        Assert.Equal(clock, Level.GetTimeManager().GetFloatTime(), 0);
        Assert.Equal("x0", Text("Item3Num").text);
    }

    [Fact]
    public void APowerItemUsedAgainWhileItRunsLastsTenSecondsFromTheSecondUseWithTheSameBonus()
    {
        // Two power items are used, the second 5 seconds after the first. At 12 seconds the effect
        // is still on, although it would have ended at 10 counting from the first use. At 17
        // seconds it has ended, which is 12 seconds after the second use. The bonus text does not
        // grow with the second use.
        Play(setup: level => Status.savedProperties.propPowerCount = 2);
        Click(AllButtons.InGameItem1.ToString());
        Engine.RunFor(5);
        Click(AllButtons.InGameItem1.ToString());
        Assert.StartsWith("伤害+20% 速度+20% ", Text("PowerEffectText").text);
        Engine.RunFor(7);
        Assert.Equal(1.2f, ItemManager.damageRate);
        Assert.StartsWith("伤害+20% 速度+20% ", Text("PowerEffectText").text);
        Engine.RunFor(5);
        Assert.Equal(1f, ItemManager.damageRate);
        Assert.Equal("", Text("PowerEffectText").text);
    }
}
