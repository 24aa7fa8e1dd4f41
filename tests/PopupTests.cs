/*
 * Builds popup prefabs with MenuTest.Popup, opens them from the title or Upgrades1, and checks
 * what each does to prefs, sound, coins and the screen behind it. The first test checks rules all
 * popups share: the screen behind is reversed and ignores clicks while a popup is open, and the
 * close hands them back. It also checks that a popup button does nothing once the popup is gone.
 * The others cover settings' music and sound toggles, the about text, reward, VIP once a day, a
 * free gift, the message popups, and the story popups' typed text and voice-over.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// J13 popups in common, J15 settings, J16 reward and message popups.
/// </summary>
public class PopupTests : MenuTest
{
    static void SettingsPrefab()
    {
        // Buttons are placed in order, so music, sound and cancel sit at x -3, -1.5 and 0.
        SettingsPopup settings = Popup<SettingsPopup>(PopupNames.Settings_Popup, "MusicButton_SettingsPopup", "SoundButton_SettingsPopup", "Confirm_CancelButton");
        settings.music = Text(settings, "MusicText");
        settings.sound = Text(settings, "SoundText");
    }

    static string TextOf(string name)
    {
        // Throws when no object of that name is in the scene.
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void APopupTakesClicksOnlyWhileOpenAndItsCloseGivesTheParentItsClicksBack()
    {
        SettingsPrefab();
        StartMenu();
        MenuScene.Click("SettingsButton_TitleScreen");
        // The music click comes before the popup has run a frame, and music stays 1, so the popup
        // takes no clicks until it is open.
        MenuScene.Click("MusicButton_SettingsPopup");
        Engine.Frames(3);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(InState("TitleScreen", "ReverseAnimation"));

        // Play does nothing while settings is open.
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(1.2f);
        Assert.Null(GameObject.Find("Upgrades1"));
        Assert.NotNull(GameObject.Find("Settings_Popup"));

        MenuScene.Click("Confirm_CancelButton");
        Engine.Frames(2);
        Assert.Null(GameObject.Find("Settings_Popup"));
        Assert.True(InState("TitleScreen", "StartAnimation"));

        // A plain object of the same name after the close: clicking it leaves music at 1, since
        // the closed popup no longer answers.
        new GameObject("MusicButton_SettingsPopup");
        MenuScene.Click("MusicButton_SettingsPopup");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.NotNull(ToUpgrades());
    }

    [Fact]
    public void SettingsTogglesMusicAndSoundInPlayerPrefsAndTheSoundManager()
    {
        SettingsPrefab();
        StartMenu();
        ISound sound = GameManager.Instance.GetSoundManager();
        MenuScene.Click("SettingsButton_TitleScreen");
        Engine.Frames(3);
        Assert.Equal("开", TextOf("MusicText"));

        // One click each turns music and sound off: both texts change, both prefs go to 0 and both
        // volumes to 0.
        MenuScene.Click("MusicButton_SettingsPopup");
        MenuScene.Click("SoundButton_SettingsPopup");
        Assert.Equal("关", TextOf("MusicText"));
        Assert.Equal("关", TextOf("SoundText"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0f, sound.GetMusicVolume());
        Assert.Equal(0f, sound.GetFxVolume());
        Close("Confirm_CancelButton");

        // Reopening shows sound still off, and another click sets its pref and the fx volume back
        // to 1.
        MenuScene.Click("SettingsButton_TitleScreen");
        Engine.Frames(3);
        Assert.Equal("关", TextOf("SoundText"));
        MenuScene.Click("SoundButton_SettingsPopup");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1f, sound.GetFxVolume());
    }

    [Fact]
    public void AboutUsShowsTheTextTheAndroidSideSent()
    {
        AboutusPopup about = Popup<AboutusPopup>(PopupNames.AboutUs_Popup, "Confirm_CancelButton");
        about.aboutus = Text(about, "AboutText");
        StartMenu();
        // The text is sent to the PurchaseManager before the click, and the about popup shows it.
        GameObject.Find("PurchaseManager").SendMessage("SetAboutString", "Made by us");
        MenuScene.Click("AboutUsButton_TitleScreen");
        Engine.Frames(3);
        Assert.Equal("Made by us", TextOf("AboutText"));
        Close("Confirm_CancelButton");
        Assert.Null(GameObject.Find("AboutUs_Popup"));
        Assert.True(InState("TitleScreen", "StartAnimation"));
    }

    [Fact]
    public void RewardGivesTwentyCoinsAndThenOpensTheLevelCompletedPopup()
    {
        Popup<RewardPopUp>(PopupNames.Reward_PopUp, "Confirm_EnterButton");
        // Registered without buttons, only because reward opens it after its confirm.
        Popup<GenericPopup>(PopupNames.LevelCompleted_Popup);
        StartMenu();
        Open(PopupNames.Reward_PopUp, GameObject.Find("TitleScreen"));
        Close("Confirm_EnterButton");
        Assert.Null(GameObject.Find("Reward_PopUp"));
        Assert.NotNull(GameObject.Find("LevelCompleted_Popup"));
        Assert.Equal(20, Status.GetTotalCoins());
    }

    [Fact]
    public void TheVipRewardIsGivenOnceADay()
    {
        VipPopup vip = Popup<VipPopup>(PopupNames.Vip_Popup, "Confirm_EnterButton");
        vip.ContentText1 = Text(vip, "VipText");
        StartMenu();
        GameObject upgrades = ToUpgrades();
        // The screen is disabled by hand before Open; the close brings it back to StartAnimation.
        upgrades.GetComponent<Upgrades1View>().DisableGenericInterfaceView(true);
        Open(PopupNames.Vip_Popup, upgrades);
        // The first open shows the reward text and its confirm gives 100 coins, shown in the bar;
        // the second shows another text and the coins stay at 100.
        Assert.Equal("领取今天的VIP特权奖励(100金币)!", TextOf("VipText"));
        Close("Confirm_EnterButton");
        Assert.Equal(100, Status.GetTotalCoins());
        Assert.Equal("100", TextOf("CoinsText"));
        Assert.Null(GameObject.Find("Vip_Popup"));
        Assert.True(InState("Upgrades1", "StartAnimation"));

        Open(PopupNames.Vip_Popup, upgrades);
        Assert.Equal("今天已经领取过VIP特权奖励!", TextOf("VipText"));
        Close("Confirm_EnterButton");
        Assert.Equal(100, Status.GetTotalCoins());
    }

    [Fact]
    public void AFreeGiftGivesItsItemsAndCoinsWhenTakenOnTheMenu()
    {
        // Three buttons at x -3, -1.5 and 0; for gift 1 only BuyLarge stays in the scene.
        FreePopup gift = Popup<FreePopup>(PopupNames.FreeGift1_Popup, "Confirm_EnterButton", "BuyNormal", "BuyLarge");
        gift.giftIndex = 1;
        gift.buyButtonNormal = gift.transform.FindChild("BuyNormal").gameObject;
        gift.buyButtonLarge = gift.transform.FindChild("BuyLarge").gameObject;
        StartMenu();
        GameObject upgrades = ToUpgrades();
        Open(PopupNames.FreeGift1_Popup, upgrades);
        Assert.Null(GameObject.Find("BuyNormal"));
        Assert.NotNull(GameObject.Find("BuyLarge"));

        // The confirm tap gives 5 of the first item and 50 coins, and the bar shows them.
        Tap("Confirm_EnterButton");
        Assert.Null(GameObject.Find("FreeGift1_Popup"));
        Assert.Equal(5, Status.savedProperties.propPowerCount);
        Assert.Equal(50, Status.GetTotalCoins());
        Assert.Equal("50", TextOf("CoinsText"));
    }

    [Fact]
    public void TheMessagePopupsCloseAndGiveTheClicksBack()
    {
        Popup<CoinNotEnoughPopup>(PopupNames.CoinNotEnough_Popup, "Confirm_EnterButton");
        Popup<ConfirmPopup>(PopupNames.Confirm_Popup, "Confirm_EnterButton");
        Text(Popup<InfoPopUp>(PopupNames.Info_PopUp, "CloseBtn_Info_PopUp"), "ShowText");
        Popup<ExitConfirmationPopup>(PopupNames.ExitConfirmation_Popup, "YesButton_ConfirmationPopup", "NoButton_ConfirmationPopup");
        StartMenu();
        GameObject title = GameObject.Find("TitleScreen");

        Open(PopupNames.CoinNotEnough_Popup, title);
        Close("Confirm_EnterButton");
        Assert.Null(GameObject.Find("CoinNotEnough_Popup"));

        // Confirm_Popup stays after its confirm and closes only on OnPurchased, two frames later.
        Open(PopupNames.Confirm_Popup, title);
        Close("Confirm_EnterButton");
        GameObject.Find("Confirm_Popup").SendMessage("OnPurchased", "code");
        Engine.Frames(2);
        Assert.Null(GameObject.Find("Confirm_Popup"));

        // SetText on the opened popup writes into ShowText.
        Open(PopupNames.Info_PopUp, title).GetComponent<InfoPopUp>().SetText("Saved");
        Assert.Equal("Saved", TextOf("ShowText"));
        Close("CloseBtn_Info_PopUp");
        Assert.Null(GameObject.Find("Info_PopUp"));

        // The title is disabled by hand before the exit popup; Yes calls Quit through the Android
        // bridge, and No closes it and puts the camera and title back in their start states.
        title.GetComponent<TitleScreenView>().DisableGenericInterfaceView(true);
        Open(PopupNames.ExitConfirmation_Popup, title);
        MenuScene.Click("YesButton_ConfirmationPopup");
        Assert.Contains("Android bridge: Quit", log);
        Close("NoButton_ConfirmationPopup");
        Assert.Null(GameObject.Find("ExitConfirmation_Popup"));
        Assert.True(InState("MenuCamera", "StartIntro"));
        Assert.True(InState("TitleScreen", "StartAnimation"));
    }

    [Fact]
    public void TheStoryPopupTypesThePackStoryWithItsVoiceOverInChinese()
    {
        MenuScene.Child(Popup<StoryTellingPopup>(PopupNames.StoryTelling_Popup, "CloseButton_StoryPopup").gameObject, "StoryPopupText", typeof(TextMesh), typeof(RetroPrinterScriptBasic));
        StartMenu();
        IMultilanguage texts = GameManager.Instance.GetTextmanager();
        // The language is set to CN before the popup opens.
        texts.SetCurrentLanguage(SuportedLanguages.CN);
        ISound sound = GameManager.Instance.GetSoundManager();
        Open(PopupNames.StoryTelling_Popup, GameObject.Find("TitleScreen"));
        Assert.True(Engine.RunUntil(() => TextOf("StoryPopupText") == texts.GetText("pack1StoryPopup_id")));
        // The VO_Story1 source is searched among the AudioSources under the GUI camera; while it
        // plays, music is at a third of the saved volume.
        AudioSource voice = Array.Find(CameraManagerGlobal.guiCamera.gameObject.GetComponentsInChildren<AudioSource>(), s => s.clip != null && s.clip.name == "VO_Story1");
        Assert.NotNull(voice);
        Assert.Equal(Status.savedProperties.musicVolume / 3, sound.GetMusicVolume());

        Close("CloseButton_StoryPopup");
        Assert.Null(GameObject.Find("StoryTelling_Popup"));
        // Unity's bool check on the component is false once it is destroyed, so the voice is gone
        // and the music has its saved volume back.
        Assert.False(voice);
        Assert.Equal(Status.savedProperties.musicVolume, sound.GetMusicVolume());
    }

    [Fact]
    public void TheStoryClosedBeforeItsTextGivesTheMusicItsVolumeBack()
    {
        MenuScene.Child(Popup<StoryTellingPopup>(PopupNames.StoryTelling_Popup, "CloseButton_StoryPopup").gameObject, "StoryPopupText", typeof(TextMesh), typeof(RetroPrinterScriptBasic));
        StartMenu();
        Open(PopupNames.StoryTelling_Popup, GameObject.Find("TitleScreen"));
        // Closed straight after opening, before the typing ends, and music still gets its saved
        // volume back, which is not 0.
        Close("CloseButton_StoryPopup");
        ISound sound = GameManager.Instance.GetSoundManager();
        Assert.Equal(Status.savedProperties.musicVolume, sound.GetMusicVolume());
        Assert.NotEqual(0, sound.GetMusicVolume());
    }

    [Fact]
    public void TheLevelStoryPopupTypesItsText()
    {
        MenuScene.Child(Popup<StoryTellingPopupLevel>(PopupNames.StoryTelling_PopupLevel, "CloseButton_StoryPopup").gameObject, "PopupText", typeof(TextMesh), typeof(RetroPrinterScriptBasic));
        StartMenu();
        Open(PopupNames.StoryTelling_PopupLevel, GameObject.Find("TitleScreen"));
        // Waits until the typed text matches popup_id.
        Assert.True(Engine.RunUntil(() => TextOf("PopupText") == GameManager.Instance.GetTextmanager().GetText("popup_id")));
        Close("CloseButton_StoryPopup");
        Assert.Null(GameObject.Find("StoryTelling_PopupLevel"));
    }
}
