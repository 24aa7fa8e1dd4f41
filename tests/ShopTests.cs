using System;
using UnityEngine;
using Xunit;

/// <summary>
/// J17: the shop and the gifts go through PurchaseManager; only the paid answer grants.
/// </summary>
public class ShopTests : MenuTest
{
    static void GiftPrefab(int index)
    {
        GiftPopup gift = Popup<GiftPopup>((PopupNames)Enum.Parse(typeof(PopupNames), "Gift" + index + "_Popup"), "Confirm_EnterButton", "Confirm_CancelButton", "BuyNormal", "BuyLarge");
        gift.giftIndex = index;
        gift.buttonLabel = Text(gift, "Label");
        gift.priceAlpha = Text(gift, "Price");
        gift.closeButtonAlpha = MenuScene.Child(gift.gameObject, "CloseAlpha", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        gift.buyButtonNormal = gift.transform.FindChild("BuyNormal").gameObject;
        gift.buyButtonLarge = gift.transform.FindChild("BuyLarge").gameObject;
    }

    static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void ShopPacksGrantOnlyWhenPaid()
    {
        ShopPopup shop = Popup<ShopPopup>(PopupNames.Shop_Popup, "pack1", "pack5", "BackButton_Menu");
        shop.CoinsText = Text(shop, "ShopCoinsText");
        StartMenu();
        Status.ReceiveCoins(10);
        ToUpgrades();
        MenuScene.Click("Navi_Shop_Button");
        Engine.Frames(3);
        Assert.Equal("10", TextOf("ShopCoinsText"));
        Assert.True(InState("Upgrades1", "Idle"));

        MenuScene.Click("pack1");
        Assert.Contains("Android bridge: Pay 200金币 2.00", log);
        Engine.RunFor(1f);
        Assert.Equal(10, Status.GetTotalCoins());
        MenuScene.Pay();
        Assert.Equal(210, Status.GetTotalCoins());
        Assert.Equal("210", TextOf("ShopCoinsText"));
        Assert.Equal("210", TextOf("CoinsText"));

        MenuScene.Click("pack5");
        MenuScene.Pay();
        Assert.Equal(5, Status.savedProperties.propPowerCount);
        Assert.Equal(210, Status.GetTotalCoins());

        Close("BackButton_Menu");
        Assert.Null(GameObject.Find("Shop_Popup"));
        MenuScene.Click("Navi_Shop_Button");
        Assert.NotNull(GameObject.Find("Shop_Popup"));
    }

    [Fact]
    public void GiftsGrantOnlyWhenPaidAndRefreshUpgrades1()
    {
        GiftPrefab(1);
        GiftPrefab(4);
        GiftPrefab(5);
        StartMenu();
        GameObject purchases = GameObject.Find("PurchaseManager");
        purchases.SendMessage("SetButtonType", 2);
        purchases.SendMessage("SetPriceOpacity", 51);
        purchases.SendMessage("SetCheatBuy", "false");
        ToUpgrades();
        Assert.False(GameObject.Find("GainVipReward_Button"));

        MenuScene.Click("Gift1_Button");
        Engine.Frames(3);
        Assert.Equal("一键领取", TextOf("Label"));
        Assert.Equal(0.2f, GameObject.Find("Price").GetComponent<TextMesh>().color.a, 3);
        Assert.NotNull(GameObject.Find("BuyNormal"));
        Assert.Null(GameObject.Find("BuyLarge"));
        Tap("Confirm_EnterButton");
        Assert.Null(GameObject.Find("Gift1_Popup"));
        Assert.Contains("Android bridge: Pay 道具礼包 2.00", log);
        Assert.Equal(0, Status.GetTotalCoins());
        MenuScene.Pay();
        Assert.Equal(500, Status.GetTotalCoins());
        Assert.Equal(5, Status.savedProperties.propTimeCount);
        Assert.Equal(0, Status.GetSkinPrice(15));
        Assert.Equal("500", TextOf("CoinsText"));

        MenuScene.Click("Gift4_Button");
        Engine.Frames(3);
        Tap("Confirm_CancelButton");
        Assert.Null(GameObject.Find("Gift4_Popup"));
        Assert.False(Status.savedProperties.isVIP);
        MenuScene.Click("Gift4_Button");
        Engine.Frames(3);
        Tap("Confirm_EnterButton");
        MenuScene.Pay();
        Assert.True(Status.savedProperties.isVIP);
        Assert.Null(GameObject.Find("Gift1_Button"));
        Assert.NotNull(GameObject.Find("GainVipReward_Button"));

        MenuScene.Click("Gift5_Button");
        Engine.Frames(3);
        Tap("Confirm_EnterButton");
        MenuScene.Pay();
        Assert.True(Status.savedProperties.buyGift2);
        Assert.Null(GameObject.Find("Gift2_Button"));
    }
}
