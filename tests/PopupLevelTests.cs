/*
 * Plays a level with gift and tutorial popups registered and checks how each stops the game and
 * hands control back. Gifts registers gift 1 and free gifts 2 and 3; each free gift has one
 * Confirm_EnterButton serving as both of its buy buttons. The tests open gifts by message from the
 * in-game interface or the level-completed popup. They then tap or pay, and read Time.timeScale,
 * item and coin texts, and saved counts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J16 and J17 in a level: the gifts the in-game interface opens (giftPos 3) and the
/// level-completed popup opens (giftPos 4), and the tutorial popup.
/// </summary>
public class PopupLevelTests : LevelScene
{
    static void Gifts()
    {
        ShopTests.GiftPrefab(1);
        foreach (int index in new[] { 2, 3 })
        {
            // The enum arithmetic steps from FreeGift1_Popup: index 2 gives the value one past it,
            // index 3 the value two past.
            FreePopup free = MenuTest.Popup<FreePopup>(PopupNames.FreeGift1_Popup + index - 1, "Confirm_EnterButton");
            free.giftIndex = index;
            // Both buy buttons are the popup's first child, the Confirm_EnterButton that Popup
            // just added.
            free.buyButtonNormal = free.buyButtonLarge = free.transform.GetChild(0).gameObject;
        }
    }

    [Fact]
    public void AGiftInTheLevelStandsTheGameUntilPaidOrClosed()
    {
        Gifts();
        Play();
        // MenuScene.Pay finds this object by its name.
        new GameObject("PurchaseManager", typeof(PurchaseManager));
        GameObject hud = GameObject.Find("InGameInterface(Clone)");
        hud.SendMessage("OpenGift", "1");
        Engine.Frames(3);
        Assert.Equal(0, Time.timeScale);
        // The confirm closes the gift but time stays stopped until Pay; after that it is 1, the
        // item shows x5 and the coins 500.
        Tap("Confirm_EnterButton");
        Engine.Frames(2);
        Assert.Null(GameObject.Find("Gift1_Popup"));
        Assert.Equal(0, Time.timeScale);
        MenuScene.Pay();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("x5", Text("Item1Num").text);
        Assert.Equal(500, InGameInterfaceView.totalCoins);

        hud.SendMessage("OpenGift", "1");
        Engine.Frames(3);
        // Cancel starts time again.
        Tap("Confirm_CancelButton");
        Assert.Equal(1, Time.timeScale);

        // Free gift 3 takes the item from x5 to x8 and the coins from 500 to 520, and time keeps
        // running.
        hud.SendMessage("OpenFreeGift3");
        Engine.Frames(3);
        Tap("Confirm_EnterButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("x8", Text("Item1Num").text);
        Assert.Equal(520, Status.GetTotalCoins());
    }

    [Fact]
    public void TheLevelCompletedPopupHidesForItsGiftsAndComesBackTakingClicks()
    {
        Gifts();
        Play();
        Touch(Place("Finish", "Finish", 10));
        GameObject completed = GameObject.Find("LevelCompleted_Popup");
        // The completed popup hides while a gift is up and shows again after either cancel or
        // confirm.
        completed.SendMessage("OpenGift", "1");
        Engine.Frames(3);
        Assert.False(completed.activeSelf);
        Tap("Confirm_CancelButton");
        Assert.True(completed.activeSelf);

        completed.SendMessage("OpenFreeGift4");
        Engine.Frames(3);
        Assert.False(completed.activeSelf);
        Tap("Confirm_EnterButton");
        Assert.True(completed.activeSelf);
        Assert.Equal(5, Status.savedProperties.propPowerCount);
        Load(Scene, () => Click(AllButtons.RestartButton_InGameLevelCompletedPopup.ToString()));
    }

    [Fact]
    public void TheTutorialPopupTypesItsTextAndItsCloseLetsTheLevelGoOn()
    {
        GameObject tutorial = MenuScene.Prefab("Popups/HeliTutorial_Popup", typeof(TutorialPopup));
        // The story text is a TextMesh that also carries the frame-based typer.
        tutorial.GetComponent<TutorialPopup>().storyText = MenuScene.Child(tutorial, "TutorialText", typeof(TextMesh), typeof(RetroPrinterScriptBasicUsingFrames)).GetComponent<TextMesh>();
        Play();
        Level.InGameTutorial();
        GameManager.Instance.GetAssetLoader().LoadPopup("HeliTutorial_Popup", Level.gameObject);
        // Waits until the typed text matches heliTutorial_id; the game stays stopped, and the
        // close button starts it and removes the popup.
        Assert.True(Engine.RunUntil(() => Text("TutorialText").text == GameManager.Instance.GetTextmanager().GetText("heliTutorial_id")));
        Assert.Equal(0, Time.timeScale);
        Click(AllButtons.CloseButton_StoryPopup.ToString());
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("HeliTutorial_Popup"));
    }
}
