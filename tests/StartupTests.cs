/*
 * Drives the game's start-up and daily sign-in through StartupTest's helpers. Each test starts the
 * game, often with a callback that sets GameManager options or platform values, then checks the
 * loaded scene, the order of entries in the captured log, the components left on the GameManager,
 * and values in Status and PlayerPrefs. The sign-in tests work on the PlayerPrefs keys
 * lastLoginDay, isSign and signDay and on the static GameManager.openSignUp flag, which they reset
 * by hand between restarts. ToUpgrades1 registers the popup and the menu scene before calling
 * StartGame, so both exist when start-up looks for them.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// J1 start-up chain and J2 daily sign-in.
/// </summary>
public class StartupTests : StartupTest
{
    [Fact]
    public void StartUpPlaysVideoThenLogoThenLoadsTheTitleScene()
    {
        // The callback sets the system language to Chinese, and the assertions below expect that
        // to choose CN: the Chinese play_id text and the CN language index in the save.
        GameManager gameManager = StartGame(gm => Application.systemLanguage = SystemLanguage.Chinese);

        Assert.Equal("TitleScreen", Application.loadedLevelName);
        int video = log.IndexOf("[Log] Full-screen movie played: PublisherVideo.mp4");
        int logo = log.IndexOf("[Log] Logo shown");
        int title = log.IndexOf("[Log] Show Title Screen");
        // IndexOf returns -1 for a missing entry, so video >= 0 first requires the movie to have
        // been logged; the chained comparisons then require movie, logo and title in that order.
        Assert.True(video >= 0 && video < logo && logo < title);
        Assert.Null(gameManager.GetComponent<LogoManager>());
        Assert.NotNull(gameManager.GetComponent<UpdateManager>());
        Assert.Null(GameObject.Find("LoadingPrefab(Clone)"));
        Assert.Equal("开始", gameManager.GetTextmanager().GetText("play_id"));
        // With no save present, start-up is expected to leave an effects volume of 0.7 and quality
        // 1. The clearData case below, with 128 MB of graphics memory, expects quality 0.
        Assert.Equal(0.7f, gameManager.GetSoundManager().GetFxVolume());
        Assert.Equal(1, Status.savedProperties.quality);
        Assert.Equal((int)SuportedLanguages.CN, Status.savedProperties.language);
    }

    [Fact]
    public void SettingsAndTheSaveChooseWhereStartUpGoes()
    {
        // A first run stores 300 coins in the local save, so the next start has something to read.
        StartGame();
        Status.ReceiveCoins(300);
        Status.SaveGameStatus();

        // The cloud load fails, so the local save is read.
        Engine.Reset();
        StartGame(gm => gm.cloudSave = true);
        Assert.Equal(300, Status.GetTotalCoins());

        // Without the title screen, a load with no name is reported a second after the logo.
        Engine.Reset();
        // FirstScene.Build is used here so that showTitleScreen can be switched off before the
        // first Engine.Frame runs.
        GameManager gameManager = FirstScene.Build();
        gameManager.showTitleScreen = false;
        Engine.Frame();
        bool reported = false;
        // The handler records only a report whose name is null, and RunUntil waits up to 10
        // seconds for it.
        gameManager.GetAssetLoader().onInterfaceWasLoaded += name => reported = name == null;
        Assert.True(Engine.RunUntil(() => reported, 10f));
        Assert.NotEqual("TitleScreen", Application.loadedLevelName);

        // The saved flag plays the intro cinematic instead of the title, and is cleared.
        Status.savedProperties.showCinematic = true;
        // The flag is written to the save before the reset, so the next build reads it from there.
        Status.SaveGameStatus();
        Engine.Reset();
        FirstScene.Build();
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "IntroCinematic"));
        Assert.False(Status.savedProperties.showCinematic);

        // clearData wipes the save; a small GPU gets the low quality.
        Engine.Reset();
        // A single run combines clearData with a 128 MB GPU. It checks that the coins and the
        // cinematic flag are wiped, and that quality drops to 0.
        StartGame(gm => { gm.clearData = true; SystemInfo.graphicsMemorySize = 128; });
        Assert.Equal(0, Status.GetTotalCoins());
        Assert.Equal(0, Status.savedProperties.quality);
        Assert.False(Status.savedProperties.showCinematic);
    }

    [Fact]
    public void StartUpSkipsTheVideoOrTheLogoSwitchedOff()
    {
        StartGame(gm => gm.showVideo = false);
        Assert.Equal("TitleScreen", Application.loadedLevelName);
        Assert.DoesNotContain("[Log] Full-screen movie played: PublisherVideo.mp4", log);
        Assert.Contains("[Log] Logo shown", log);

        Engine.Reset();
        // Clearing log keeps the first run's Logo entry from failing the DoesNotContain check
        // below.
        log.Clear();
        StartGame(gm => gm.showLogo = false);
        Assert.Equal("TitleScreen", Application.loadedLevelName);
        Assert.Contains("[Log] Full-screen movie played: PublisherVideo.mp4", log);
        Assert.DoesNotContain("[Log] Logo shown", log);
    }

    [Fact]
    public void ANewDayOpensTheSignInAndRestartsTheCountAfterTen()
    {
        // Read before the start, so the lastLoginDay check compares with the day-of-year the game
        // stores on this run.
        int today = DateTime.Now.DayOfYear;
        StartGame();
        Assert.True(GameManager.openSignUp);
        Assert.Equal("false", PlayerPrefs.GetString("isSign"));
        Assert.Equal(today, PlayerPrefs.GetInt("lastLoginDay"));

        // Each pair is the signDay set before a restart and the value expected after it. A count
        // of 10 restarts at 0, while 4 is kept.
        foreach (int[] days in new[] { new[] { 10, 0 }, new[] { 4, 4 } })
        {
            // Setting yesterday as the last login, with today marked signed, makes the restart a
            // new day. So isSign is expected back at false and openSignUp set again.
            PlayerPrefs.SetInt("lastLoginDay", today - 1);
            PlayerPrefs.SetString("isSign", "true");
            PlayerPrefs.SetInt("signDay", days[0]);
            // openSignUp is static, so it is cleared first to show that this restart is the one
            // that sets it.
            GameManager.openSignUp = false;
            RestartGame();
            Assert.True(GameManager.openSignUp);
            Assert.Equal("false", PlayerPrefs.GetString("isSign"));
            Assert.Equal(days[1], PlayerPrefs.GetInt("signDay"));
        }

        // lastLoginDay now holds today, so this restart is a same-day one: isSign stays true and
        // openSignUp stays false.
        PlayerPrefs.SetString("isSign", "true");
        GameManager.openSignUp = false;
        RestartGame();
        Assert.False(GameManager.openSignUp);
        Assert.Equal("true", PlayerPrefs.GetString("isSign"));
    }

    [Fact]
    public void Upgrades1OpensTheSignInWhichGrantsTodayOnce()
    {
        ToUpgrades1();
        // Opening the popup on Upgrades1 is expected to clear openSignUp. Day 1's todaybox pulses
        // and it has no got mark yet.
        Assert.False(GameManager.openSignUp);
        Assert.True(GameObject.Find("SignUp_Popup/Day1/todaybox").GetComponent<TweenAlpha>().enabled);
        Assert.Null(GameObject.Find("SignUp_Popup/Day1/got"));

        // Day2 is not today's slot, so clicking it grants nothing. Day1 grants 500 coins, records
        // signDay 1, saves, updates CoinsText and closes the popup.
        Click("Day2");
        Assert.Equal(0, Status.GetTotalCoins());
        Click("Day1");
        Assert.Equal(500, Status.GetTotalCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("signDay"));
        Assert.Equal(500, new SaveManager().Load().coinsGlobal);
        Assert.Equal("500", GameObject.Find("CoinsText").GetComponent<TextMesh>().text);
        Assert.Null(GameObject.Find("SignUp_Popup"));

        // The screen takes clicks again; the reopened popup shows day 1 taken and grants nothing more today.
        Click(AllButtons.SignUpButton_Upgrades.ToString());
        Assert.NotNull(GameObject.Find("SignUp_Popup/Day1/got"));
        Assert.False(GameObject.Find("SignUp_Popup/Day2/todaybox").GetComponent<TweenAlpha>().enabled);
        Click("Day2");
        Assert.Equal(500, Status.GetTotalCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("signDay"));
    }

    [Fact]
    public void SignInDaysOneToTenGiveTheirRewardsInOrder()
    {
        ToUpgrades1();
        // Running totals after each day, so day n's reward is coins[n-1] - coins[n-2]; for
        // example, day 8 adds 4500 - 3000 = 1500.
        int[] coins = { 500, 1000, 1000, 2000, 2000, 3000, 3000, 4500, 6000, 8000 };
        for (int day = 1; day <= 10; day++)
        {
            if (day > 1)
            {
                // From day 2 on, isSign is put back to false so that the reopened popup offers the
                // next day's slot.
                PlayerPrefs.SetString("isSign", "false");
                Click(AllButtons.SignUpButton_Upgrades.ToString());
            }
            // Clicking tomorrow's slot first must grant nothing, so the total is still the
            // previous day's (0 on day 1).
            Click("Day" + (day + 1));
            Assert.Equal(day == 1 ? 0 : coins[day - 2], Status.GetTotalCoins());
            // Even days are claimed by clicking their own slot and odd days through
            // Confirm_EnterButton, so both ways of claiming are covered.
            Click(day % 2 == 0 ? "Day" + day : AllButtons.Confirm_EnterButton.ToString());
            Assert.Equal(coins[day - 1], Status.GetTotalCoins());
            Assert.Equal(day, PlayerPrefs.GetInt("signDay"));
        }
        // Besides coins, the ten days are expected to add two each of the power, maintain and time
        // props.
        Assert.Equal(2, Status.savedProperties.propPowerCount);
        Assert.Equal(2, Status.savedProperties.propMaintainCount);
        Assert.Equal(2, Status.savedProperties.propTimeCount);
    }

    /// <summary>A first start of the day on the menu scene, then Play on to Upgrades1, which opens the sign-in.</summary>
    static void ToUpgrades1()
    {
        RegisterSignUpPopup();
        PlayerPrefs.SetInt("firstgame", 1);
        MenuScene.Register();
        StartGame();
        Assert.True(GameManager.openSignUp);
        MenuScene.Click("PlayButton_TitleScreen");
        // 2.5 seconds of engine time covers the Play click, the move to Upgrades1 and the popup
        // opening.
        Engine.RunFor(2.5f);
        Assert.NotNull(GameObject.Find("SignUp_Popup"));
    }

    /// <summary>Popups/SignUp_Popup: ten slots Day1..Day10, each with its todaybox pulse and got mark.</summary>
    static void RegisterSignUpPopup()
    {
        // The root is named after PopupNames.SignUp_Popup and registered under Popups/. Each DayN
        // slot gets a todaybox carrying a TweenAlpha, whose enabled flag the tests read as today's
        // pulse, and a got child.
        GameObject popup = new GameObject(PopupNames.SignUp_Popup.ToString());
        SignUpPopup script = popup.AddComponent<SignUpPopup>();
        script.signupList = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            script.signupList[i] = Make("Day" + (i + 1), popup);
            Make("todaybox", script.signupList[i]).AddComponent<TweenAlpha>();
            Make("got", script.signupList[i]);
        }
        Resources.Register("Popups/" + PopupNames.SignUp_Popup, popup);
    }
}
