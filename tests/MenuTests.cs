/*
 * Sets up the menu game and checks the menu flow. MenuTest is the base class: its constructor
 * routes Debug.onLog into log so tests can look for lines such as the Android bridge's Quit, and
 * Dispose unhooks it. Its helpers start the title screen, step on to Upgrades1, read animator
 * states, and build, open, tap and close popups. MenuTests covers Play and Back between the title
 * and Upgrades1, the first-game popup, the title's other buttons and Escape, and the navigation
 * bar's texts. Tests register the popup prefabs they need before StartMenu.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game on MenuScene's title screen, keeps the log, and builds popup prefabs.
/// </summary>
public abstract class MenuTest : GameTest
{
    /// <summary>
    /// Holds every Debug line logged while this test runs, one per line.
    /// </summary>
    protected string log = "";

    protected MenuTest()
    {
        // The lambda captures this instance, so Dispose has to clear it or later logging would
        // still write into this test's log.
        Debug.onLog = line => log += line + "\n";
    }

    public override void Dispose()
    {
        Debug.onLog = null;
        base.Dispose();
    }

    /// <summary>
    /// The title screen taking clicks; the first-game popup already seen unless firstGame.
    /// </summary>
    protected static void StartMenu(bool firstGame = false)
    {
        // The firstgame pref at 1 marks the first-game popup as seen; with firstGame true it stays
        // unset so the popup can show.
        if (!firstGame)
        {
            PlayerPrefs.SetInt("firstgame", 1);
        }
        MenuScene.Register();
        StartGame();
        GameManager.openSignUp = false;
    }

    /// <summary>
    /// Play on the title screen, then on until Upgrades1 takes clicks.
    /// </summary>
    protected static GameObject ToUpgrades()
    {
        // 2.5 seconds covers the move from the title to Upgrades1 before the screen is looked up,
        // and the result is null if it is not there.
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(2.5f);
        return GameObject.Find("Upgrades1");
    }

    protected static bool InState(string name, string state)
    {
        // Reads layer 0 of the animator only, and throws when no object of that name is in the
        // scene.
        return GameObject.Find(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }

    /// <summary>
    /// Registers Popups/name holding T, an animator and the buttons, set apart in front of the
    /// popup camera.
    /// </summary>
    internal static T Popup<T>(PopupNames name, params string[] buttons) where T : GenericPopup
    {
        // Each button sits 1.5 units to the right of the one before, starting at x -3, all at y -3
        // and z 5; three buttons land at x -3, -1.5 and 0, so Tap gets a different screen point
        // for each.
        GameObject popup = MenuScene.Animated(MenuScene.Prefab("Popups/" + name), "StartAnimation", "ReverseAnimation");
        for (int i = 0; i < buttons.Length; i++)
        {
            MenuScene.Button(popup, buttons[i]).transform.position = new Vector3(1.5f * i - 3, -3, 5);
        }
        return popup.AddComponent<T>();
    }

    internal static TextMesh Text(Component popup, string name)
    {
        // A TextMesh child made for a popup field the test then sets.
        return MenuScene.Child(popup.gameObject, name, typeof(TextMesh)).GetComponent<TextMesh>();
    }

    /// <summary>
    /// Opens the popup as its caller would, and runs until it takes clicks.
    /// </summary>
    protected static GameObject Open(PopupNames name, GameObject parent)
    {
        // Goes through the asset loader with the parent, as the game does; three frames let it
        // appear, and the result is null if nothing of that name is found.
        GameManager.Instance.GetAssetLoader().LoadPopup(name.ToString(), parent);
        Engine.Frames(3);
        return GameObject.Find(name.ToString());
    }

    /// <summary>
    /// A mouse click on the button through the popup camera, as the gift popups read it.
    /// </summary>
    internal static void Tap(string button)
    {
        // The button's world position becomes a screen point through the popup camera, and Fire1
        // is held for one frame because the gift popups read the mouse, not the input manager's
        // events.
        Input.mousePosition = CameraManagerGlobal.popupCamera.WorldToScreenPoint(GameObject.Find(button).transform.position);
        Input.SetButton("Fire1", true);
        Engine.Frame();
        Input.SetButton("Fire1", false);
        // The release and three more frames let the popup act on the click.
        Engine.Frames(3);
    }

    /// <summary>
    /// Closes with the popup's button and runs until the parent has its clicks back.
    /// </summary>
    protected static void Close(string button)
    {
        MenuScene.Click(button);
        Engine.Frames(3);
    }
}

/// <summary>
/// J12 menu navigation, J14 title screen, J18 navigation bar.
/// </summary>
public class MenuTests : MenuTest
{
    [Fact]
    public void PlayLoadsUpgrades1WithTheNavigationBarAndBackReturnsToTheTitle()
    {
        StartMenu();
        Assert.True(InState("MenuCamera", "StartIntro"));
        Assert.Equal(MenuInterfaces.TitleScreen, MenuController.Instance.GetLastScene());

        // Two Play clicks in a row still make one Upgrades1, as the count checks.
        MenuScene.Click("PlayButton_TitleScreen");
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(1.1f);
        Assert.Equal(1, Count("Upgrades1"));
        Assert.Null(GameObject.Find("TitleScreen"));
        Assert.NotNull(GameObject.Find("NavigationBar(Clone)"));
        Assert.Equal(MenuInterfaces.Upgrades1, MenuController.Instance.GetCurrentInterface());
        // After 1.1 seconds the camera, platform and logo animators are in their Upgrades1 states.
        Assert.True(InState("MenuCamera", "StartUpgrades1"));
        Assert.True(InState("RoundPlatform", "StartCar"));
        Assert.True(InState("Logo_Trucksform_2", "ReverseLogo"));

        Engine.RunFor(1.5f);
        // Back first reverses the bar, then the camera goes back to the title; only after a second
        // 1.1 seconds is the bar gone and the title animating in.
        MenuScene.Click("BackButton_Menu");
        Engine.Frame();
        Assert.True(InState("NavigationBar(Clone)", "ReverseAnimation"));
        Engine.RunFor(1.1f);
        Assert.Null(GameObject.Find("Upgrades1"));
        Assert.True(InState("MenuCamera", "StartTitleScreen"));
        Engine.RunFor(1.1f);
        Assert.Null(GameObject.Find("NavigationBar(Clone)"));
        Assert.True(InState("TitleScreen", "StartAnimation"));
        Assert.NotNull(ToUpgrades());
    }

    [Fact]
    public void ANullRequestLoadsTheTitleAndAScreenOpenedRightAfterGetsItsOwnBar()
    {
        StartMenu();
        MenuController menu = MenuController.Instance;
        // A Null request, leaving Upgrades1, brings the title back.
        menu.LoadMenu(MenuInterfaces.Null, ToUpgrades(), 0, false);
        Engine.Frames(3);
        Assert.NotNull(GameObject.Find("TitleScreen"));

        // Upgrades1 opened straight after gets a new navigation bar, and MenuController's
        // navigationBar is set.
        menu.LoadMenu(MenuInterfaces.Upgrades1, GameObject.Find("TitleScreen"));
        Engine.RunFor(1.5f);
        Assert.NotNull(GameObject.Find("NavigationBar(Clone)"));
        Assert.NotNull(menu.navigationBar);
    }

    [Fact]
    public void TheFirstPlayOpensTheFirstGamePopupOnceThenPlayGoesToUpgrades1()
    {
        Popup<FirstGamePopup>(PopupNames.FirstGame_Popup, "Confirm_EnterButton");
        StartMenu(true);

        // The first Play opens the first-game popup; the second, a frame later, does not reach
        // Upgrades1 even after 4.5 seconds, and only one popup exists.
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.Frame();
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(4.5f);
        Assert.Equal(1, Count("FirstGame_Popup"));
        Assert.Null(GameObject.Find("Upgrades1"));

        // The confirm gives 500 coins, and the total is still there after RestartGame.
        Close("Confirm_EnterButton");
        Assert.Null(GameObject.Find("FirstGame_Popup"));
        Assert.Equal(500, Status.GetTotalCoins());
        Assert.NotNull(ToUpgrades());

        RestartGame();
        Assert.Equal(500, Status.GetTotalCoins());
    }

    [Fact]
    public void AfterFourSecondsTheFirstGamePopupOpensAndTheTitleWaitsForItsClose()
    {
        Popup<FirstGamePopup>(PopupNames.FirstGame_Popup, "Confirm_EnterButton");
        StartMenu(true);
        // Runs to 3.9 seconds after the title view's startTime: the popup is not open yet, and 0.2
        // seconds later, at 4.1, it is and the title has reversed.
        Engine.RunFor(GameObject.Find("TitleScreen").GetComponent<TitleScreenView>().startTime + 3.9f - Time.time);
        Assert.Null(GameObject.Find("FirstGame_Popup"));
        Engine.RunFor(0.2f);
        Assert.NotNull(GameObject.Find("FirstGame_Popup"));
        Assert.True(InState("TitleScreen", "ReverseAnimation"));

        // Play does nothing while the popup is open, and its close brings the title back in.
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(1.5f);
        Assert.Null(GameObject.Find("Upgrades1"));

        Close("Confirm_EnterButton");
        Assert.True(InState("TitleScreen", "StartAnimation"));
        Assert.NotNull(ToUpgrades());

        // After Engine.Reset and a fresh first-game start, no popup opens within 4.5 seconds, so
        // the confirmed one is not shown again.
        Engine.Reset();
        Popup<FirstGamePopup>(PopupNames.FirstGame_Popup, "Confirm_EnterButton");
        StartMenu(true);
        Engine.RunFor(4.5f);
        Assert.Null(GameObject.Find("FirstGame_Popup"));
    }

    [Fact]
    public void TheTitleScreensOtherButtonsAndEscape()
    {
        StartMenu();
        Assert.False(GameObject.Find("TitleScreen").transform.FindChild("MoreGameButton_TitleScreen").gameObject.activeSelf);

        // Escape on the title calls Quit through the Android bridge, seen in the log.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Assert.Contains("Android bridge: Quit", log);
        Input.SetKey(KeyCode.Escape, false);

        // Reward sends the logo and the title into their reverse states.
        MenuScene.Click("RewardButton_TitleScreen");
        Engine.Frame();
        Assert.True(InState("Logo_Trucksform_2", "ReverseLogo"));
        Assert.True(InState("TitleScreen", "ReverseAnimation"));
    }

    [Fact]
    public void TheNavigationBarShowsCoinsTruckNamePathAndTheCurrentUpgradeOrSkin()
    {
        StartMenu();
        // Coins and transform 1 are set before Upgrades1 opens, so the bar shows 120, the Gun name
        // and the car-preview path.
        Status.ReceiveCoins(120);
        MenuCarTransformManager.currentTransform = 1;
        ToUpgrades();
        IMultilanguage texts = GameManager.Instance.GetTextmanager();
        NavigationBarScript bar = GameObject.Find("NavigationBar(Clone)").GetComponent<NavigationBarScript>();
        Assert.Equal("120", GameObject.Find("CoinsText").GetComponent<TextMesh>().text);
        Assert.Equal(texts.GetText("Gun_id"), GameObject.Find("TruckNameText").GetComponent<TextMesh>().text);
        Assert.Equal(texts.GetText("nameCarPreview_id"), GameObject.Find("PathText").GetComponent<TextMesh>().text);

        TextMesh upgrade = GameObject.Find("CurUpgradeText").GetComponent<TextMesh>();
        // UpdateCurUpgrade takes a stage and a level index: 2, 4 gives LV5, so the level shows one
        // above its index; 0, 0 and 3, 9 give their own texts, and skin 3 gives an empty string.
        bar.UpdateCurUpgrade(0, 0);
        Assert.Equal("未解锁", upgrade.text);
        bar.UpdateCurUpgrade(2, 4);
        Assert.Equal("2阶LV5", upgrade.text);
        bar.UpdateCurUpgrade(3, 9);
        Assert.Equal("3阶满级", upgrade.text);
        bar.UpdateCurSkin(10);
        Assert.Equal("增加20%移动速度", upgrade.text);
        bar.UpdateCurSkin(3);
        Assert.Equal("", upgrade.text);
        bar.UpdatePath("Pack 1");
        Assert.Equal("Pack 1", GameObject.Find("TruckNameText").GetComponent<TextMesh>().text);
    }
}
