/*
 * Walks the upgrades screens starting from Upgrades1, with UpgradeScene's objects registered.
 * OpenUpgrades1 marks today as the last login, optionally saves a SavedProperties, starts on
 * Upgrades1 and runs two seconds. ToUpgrades2 then sets the coins and clicks through to Upgrades2.
 * The tests click named buttons and run engine time for the animations. They then check
 * MenuCarTransformManager.currentTransform, the Body animator's state, texts, materials, and the
 * coins, upgrades and skins held in Status.
 */
using System;
using UnityEngine;
using Xunit;
using static MenuScene;

/// <summary>
/// J19 and J20: the upgrades screens, reached as the game reaches them, from Upgrades1.
/// </summary>
public class UpgradeScreensTests : GameTest
{
    /// <summary>
    /// The menu scene opened on Upgrades1 (no sign-in due today); the status may then be changed
    /// before the next screen reads it.
    /// </summary>
    internal static void OpenUpgrades1(SavedProperties saved = null)
    {
        UpgradeScene.Register();
        PlayerPrefs.SetInt("lastLoginDay", DateTime.Now.DayOfYear);
        if (saved != null)
        {
            // Written before StartGame so the save is there when the game starts.
            new SaveManager().Save(saved);
        }
        StartGame(gm => gm.menuToLoad = MenuInterfaces.Upgrades1);
        Engine.RunFor(2f);
    }

    static void ToUpgrades2(int coins)
    {
        // The coins are set in Status before the click, so Upgrades2 opens with exactly this
        // amount. The 2.5 seconds cover the move between screens.
        Status.savedProperties.coinsGlobal = coins;
        Click("UpgradeButton_Upgrades");
        Engine.RunFor(2.5f);
    }

    static bool CarIn(string state)
    {
        // Reads layer 0 of Body's animator, whose state names BuildScene takes from CarTransforms.
        return GameObject.Find("Body").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextMesh>().text;
    }

    static void AssertUpgrade(int upgrade, int color)
    {
        CarUpgrade current = Status.GetCarUpgrade(0);
        Assert.Equal(upgrade, current.currentUpgrade);
        Assert.Equal(color, current.currentColor);
    }

    static string Skin
    {
        // Taken as the name of the first shared material on the SkinnedMeshRenderer of Body's
        // first child.
        get { return GameObject.Find("Body").transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().sharedMaterials[0].name; }
    }

    [Fact]
    public void Screen1ShowsTheNextTruckAndGoesToScreen2()
    {
        OpenUpgrades1();

        Click("NextCarButton_Upgrades");
        // The index and the cover change at once, while the animation passes through TruckReverse
        // before reaching Gun. The second click, made mid-change, is expected to leave the index
        // at 1.
        Assert.Equal(1, MenuCarTransformManager.currentTransform);
        Assert.True(GameObject.Find("Cover1").activeSelf);
        Assert.Null(GameObject.Find("Cover0"));
        Engine.RunFor(0.2f);
        Assert.True(CarIn("TruckReverse"));
        Click("NextCarButton_Upgrades");
        Engine.RunFor(1f);
        Assert.True(CarIn("Gun"));
        Assert.Equal(1, MenuCarTransformManager.currentTransform);

        ToUpgrades2(0);
        Assert.Null(GameObject.Find("Upgrades1"));
        Assert.NotNull(GameObject.Find("Upgrades2"));
        Assert.Equal("Gun_U2", GameObject.Find("ChangingObjects_2/UpgradeTexture").renderer.material.mainTexture.name);
    }

    [Fact]
    public void Screen1GivesTheVipRewardOnceAndGoesBackToTheTitle()
    {
        SavedProperties saved = new SavedProperties();
        saved.isVIP = true;
        OpenUpgrades1(saved);

        Click("GainVipReward_Button");
        // The VIP reward is 1000 coins, saved at once. The button is removed and the day of the
        // month is stored under reward.
        Assert.Equal(1000, new SaveManager().Load().coinsGlobal);
        Assert.Equal("1000", Text("CoinsText"));
        Assert.Null(GameObject.Find("GainVipReward_Button"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("reward"));

        Click("Drill_2_Trans_Button");
        Engine.RunFor(1f);
        Assert.Equal(2, MenuCarTransformManager.currentTransform);
        Assert.True(CarIn("Drill"));

        Click("BackButton_Menu");
        Engine.RunFor(2f);
        Assert.NotNull(GameObject.Find("TitleScreen"));
        Assert.Null(GameObject.Find("Upgrades1"));
    }

    [Fact]
    public void TheTruckIndexWrapsOnBothScreens()
    {
        OpenUpgrades1();
        // Previous from index 0 wraps to 3, the Helicopter. Later, Next on Upgrades2 from 3 wraps
        // back to 0, the Truck.
        Click("PreviousCarButton_Upgrades");
        Engine.RunFor(1f);
        Assert.Equal(3, MenuCarTransformManager.currentTransform);
        Assert.True(CarIn("Helicopter"));

        ToUpgrades2(0);
        Click("NextCarButton_Upgrades");
        Engine.RunFor(1f);
        Assert.Equal(0, MenuCarTransformManager.currentTransform);
        Assert.True(CarIn("Truck"));
        Assert.Equal("Truck_U1", GameObject.Find("ChangingObjects_1/UpgradeTexture").renderer.material.mainTexture.name);
    }

    [Fact]
    public void Screen2BuysTheNextUpgradeWithCoins()
    {
        OpenUpgrades1();
        ToUpgrades2(40);

        // 40 - 15 = 25 is taken for the first upgrade. The coin text updates straight away, and
        // the new level shows after the 1.5 second animation.
        Click("UpgradeButton_0");
        Assert.Equal(15, Status.GetTotalCoins());
        Assert.Equal("15", Text("CoinsText"));
        Engine.RunFor(1.5f);

        AssertUpgrade(1, 0);
        Assert.Equal("LV1/LV1O", Text("ChangingObjects_1/LvText"));
        Assert.NotNull(GameObject.Find("ChangingObjects_1/UpgradeButton_1"));
        // After the upgrade, the wheel shows its U1 model with the _0 material and Wheels_U0 is
        // removed.
        Assert.Equal("Truck_Wheels_U1_0", GameObject.Find("Wheel/Wheels_U1").renderer.sharedMaterial.name);
        Assert.Null(GameObject.Find("Wheel/Wheels_U0"));
        Assert.True(GameObject.Find("QuickButton_Upgrades2").activeSelf);

        // The next level's own price (11), not the last one paid (25), is weighed against the coins.
        Click("UpgradeButton_1");
        Assert.Equal(4, Status.GetTotalCoins());
        Engine.RunFor(1.5f);
        AssertUpgrade(1, 1);
    }

    [Fact]
    public void AnUpgradeBeyondTheCoinsOpensThePopupAndTakesNothing()
    {
        OpenUpgrades1();
        // 24 is one coin short of the first upgrade's 25, so the popup opens and the coins,
        // upgrade and truck state stay as they were.
        ToUpgrades2(24);

        Click("UpgradeButton_0");
        Engine.RunFor(1.5f);
        Assert.NotNull(GameObject.Find("CoinNotEnough_Popup"));
        Assert.Equal(24, Status.GetTotalCoins());
        AssertUpgrade(0, 0);
        Assert.True(CarIn("Truck"));

        Click("Confirm_EnterButton");
        Engine.RunFor(0.5f);
        Assert.Null(GameObject.Find("CoinNotEnough_Popup"));
    }

    [Fact]
    public void TheLastUpgradeReachesTheMaxTier()
    {
        OpenUpgrades1();
        // AllLevelUpgrade raises truck 0, and carUpgrades[0][2][9] is set to 20. The final
        // purchase below takes exactly 20 of the 100 coins.
        Status.AllLevelUpgrade(0);
        Status.savedProperties.carUpgrades[0][2][9] = 20;
        ToUpgrades2(100);
        Assert.Equal("LV9/LV1O", Text("ChangingObjects_2/LvText"));

        Click("UpgradeButton_9");
        Engine.RunFor(1.5f);
        Assert.Equal(80, Status.GetTotalCoins());
        AssertUpgrade(2, 9);
        Assert.True(Status.isMaxByCurrentCar(0));
        // At the max tier the level text turns to the max label, and both the upgrade and quick
        // buttons are removed.
        Assert.Equal("满级", Text("ChangingObjects_2/LvText"));
        Assert.Null(GameObject.Find("ChangingObjects_2/UpgradeButton_9"));
        Assert.Null(GameObject.Find("QuickButton_Upgrades2"));
    }

    [Fact]
    public void SkinsAreChosenWhenOwnedAndBoughtThroughTheDialog()
    {
        OpenUpgrades1();
        ToUpgrades2(15);
        Click("SkinsButton_Upgrades2");
        Engine.RunFor(1.5f);

        // Skin 1 is chosen at once without the preview. Skin 2 opens the preview with a price of
        // 10 and shows the skin, and Cancel puts skin 1 back.
        Click("SkinButton_1");
        Assert.Equal(1, Status.GetCurrentSkin());
        Assert.Equal("Truck_Normal_Skin01", Skin);
        Assert.NotNull(GameObject.Find("LeftSide"));

        Click("SkinButton_2");
        Engine.RunFor(1.5f);
        Assert.Equal("10金币", Text("PriceNumberText"));
        Assert.Equal("Truck_Normal_Skin02", Skin);
        Click("CancelButton_BG");
        Engine.RunFor(1.6f);
        Assert.Null(GameObject.Find("Upgrades2_Preview(Clone)"));
        Assert.Equal("Truck_Normal_Skin01", Skin);
        Assert.Equal(1, Status.GetCurrentSkin());

        // After carSkins[10] is set to 0, SkinButton_10 on the second page fills CurUpgradeText.
        // Two more NextSkin_Button clicks, over three pages, come back to the first page.
        Status.savedProperties.carSkins[10] = 0;
        Click("NextSkin_Button");
        Click("SkinButton_10");
        Assert.Equal("增加20%移动速度", Text("CurUpgradeText"));
        Click("NextSkin_Button");
        Click("NextSkin_Button");
        Click("SkinButton_2");
        Engine.RunFor(1.5f);
        // Buying skin 2 takes its 10 of the 15 coins and selects it. Its price then reads 0, and
        // the preview closes once the 1.6 seconds have run.
        Click("BuyButton_BG");
        Assert.Equal(5, Status.GetTotalCoins());
        Assert.Equal(2, Status.GetCurrentSkin());
        Assert.Equal(0, Status.GetSkinPrice(2));
        Engine.RunFor(1.6f);
        Assert.Equal("", Text("CurUpgradeText"));
        Assert.Null(GameObject.Find("Upgrades2_Preview(Clone)"));
        Assert.Equal("Truck_Normal_Skin02", Skin);
        Assert.NotNull(GameObject.Find("LeftSide"));
    }

    [Fact]
    public void TheQuickPopupCancelsBackToScreen2WhichLeavesByBackAndNext()
    {
        OpenUpgrades1();
        ToUpgrades2(0);

        // The quick popup is closed by its cancel button. Back then returns to Upgrades1 and
        // removes both Upgrades2 objects, and a second visit's Next opens LevelSelect.
        Click("QuickButton_Upgrades2");
        Engine.RunFor(0.5f);
        Click("Quick_CancelButton");
        Engine.RunFor(0.5f);
        Assert.Null(GameObject.Find("QuickLevel_Popup"));

        Click("BackButton_Menu");
        Engine.RunFor(3f);
        Assert.NotNull(GameObject.Find("Upgrades1"));
        Assert.Null(GameObject.Find("Upgrades2"));
        Assert.Null(GameObject.Find("Upgrades2_Menu(Clone)"));

        ToUpgrades2(0);
        Click("NextButton_Upgrades2");
        Engine.RunFor(2f);
        Assert.NotNull(GameObject.Find("LevelSelect"));
    }
}
