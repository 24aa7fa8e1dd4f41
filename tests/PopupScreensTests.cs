/*
 * Checks purchase popups on the upgrade and level select screens. Typed gives a popup a typing
 * TextMesh child for each field name and sets the popup's field of that name by reflection, so the
 * popup's own code finds its texts. The tests cancel the quick and unlock popups back to their
 * screens. They send OnPurchased "paid" to unlock all skins, max the car or unlock all packs, and
 * open gifts on level select and pay for them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J16 and J17 on the upgrades and level select screens: the quick and unlock popups cancelled or
/// paid (the Android side's OnPurchased), and gifts on level select (giftPos 2).
/// </summary>
public class PopupScreensTests : MenuTest
{
    static void Typed(GameObject popup, params string[] fields)
    {
        foreach (string field in fields)
        {
            TextMesh text = MenuScene.Child(popup, field, typeof(TextMesh), typeof(RetroPrinterScriptBasic)).GetComponent<TextMesh>();
            // GetField with just a name finds public fields only; for any other name it gives null
            // and SetValue throws.
            popup.GetComponent<GenericPopup>().GetType().GetField(field).SetValue(popup.GetComponent<GenericPopup>(), text);
        }
    }

    [Fact]
    public void TheQuickPopupsCancelBackToUpgrades2OrWhenPaidGiveEverySkinOrEveryUpgrade()
    {
        UpgradeScreensTests.OpenUpgrades1();
        Typed(Popup<QuickSkinPopup>(PopupNames.QuickSkin_Popup, "Quick_CancelButton").gameObject, "title", "desc1Info", "desc2Info", "cancelText");
        // Adds QuickButton_Upgrades2 to the registered Skins prefab, so the skins screen has it
        // once loaded.
        MenuScene.Button((GameObject)Resources.Load("MenuInterfaces/Skins"), "QuickButton_Upgrades2");
        MenuScene.Click("UpgradeButton_Upgrades");
        Engine.RunFor(2.5f);
        MenuScene.Click("SkinsButton_Upgrades2");
        Engine.RunFor(1.5f);

        MenuScene.Click("QuickButton_Upgrades2");
        // The title typing out to quicks_title shows the popup has set itself up.
        Assert.True(Engine.RunUntil(() => GameObject.Find("title").GetComponent<TextMesh>().text == GameManager.Instance.GetTextmanager().GetText("quicks_title")));
        Close("Quick_CancelButton");
        Assert.Null(GameObject.Find("QuickSkin_Popup"));
        Assert.True(InState("Upgrades2", "StartAnimation"));

        MenuScene.Click("QuickButton_Upgrades2");
        Engine.Frames(3);
        GameObject.Find("QuickSkin_Popup").SendMessage("OnPurchased", "paid");
        Assert.True(Status.isAllSkinsUnLock());
        Engine.RunFor(1.5f);

        // On the upgrades tab the same quick button opens QuickLevel_Popup, whose purchase maxes
        // car 0.
        MenuScene.Click("UpgradesButton_Upgrades2");
        Engine.RunFor(2.5f);
        MenuScene.Click("QuickButton_Upgrades2");
        Engine.Frames(3);
        GameObject.Find("QuickLevel_Popup").SendMessage("OnPurchased", "paid");
        Assert.True(Status.isMaxByCurrentCar(0));
        Engine.RunFor(3f);
    }

    [Fact]
    public void OnLevelSelectTheUnlockPopupCancelsOrUnlocksEveryPackAndAGiftRefreshesTheItems()
    {
        UpgradeScreensTests.OpenUpgrades1();
        Typed(Popup<UnLockPackagePopup>(PopupNames.UnLockPackage_Popup, "UnLock_CancelButton").gameObject, "title", "desc1Info", "desc2Info", "cancelText");
        ShopTests.GiftPrefab(1);
        ShopTests.GiftPrefab(5);
        MenuScene.Click("NextButton_Upgrades");
        Engine.RunFor(3f);
        GameObject select = GameObject.Find("LevelSelect");

        Open(PopupNames.UnLockPackage_Popup, select);
        Close("UnLock_CancelButton");
        Assert.Null(GameObject.Find("UnLockPackage_Popup"));
        Assert.True(InState("LevelSelect", "StartAnimation"));
        // Open gives back the popup object, so the purchase message goes straight to it.
        Open(PopupNames.UnLockPackage_Popup, select).SendMessage("OnPurchased", "paid");
        Assert.True(Status.AllPacks.TrueForAll(pack => !pack.locked));
        Engine.RunFor(1f);

        select.SendMessage("OpenGift", "1");
        Engine.Frames(3);
        Tap("Confirm_EnterButton");
        MenuScene.Pay();
        // After paying for gift 1 the item shows 5 and the bar 500 coins; gift 5 adds one more
        // item.
        Assert.Equal("已拥有:5", GameObject.Find("Item1Count").GetComponent<TextMesh>().text);
        Assert.Equal("500", GameObject.Find("CoinsText").GetComponent<TextMesh>().text);

        select.SendMessage("OpenGift", "5");
        Engine.Frames(3);
        Tap("Confirm_EnterButton");
        MenuScene.Pay();
        Assert.Equal("已拥有:6", GameObject.Find("Item1Count").GetComponent<TextMesh>().text);
    }
}
