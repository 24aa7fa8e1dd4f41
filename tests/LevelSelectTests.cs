/*
 * Drives the level select screen through the game's input manager and reads the results back from
 * the scene. OpenLevelSelect reaches the screen from Upgrades1. Touch replays a button down, two
 * screen touches and a button up as one finger gesture. The tests then read text meshes, the
 * RoundPlatform's LevelSelectObjects and the saved status. They cover the story popup on the first
 * tap and starting a level, locked and done markers, swipes against taps, a gift over the screen,
 * and buying items with coins. Each helper looks its objects up by name when called, so it only
 * works once the scene holding them is loaded.
 */
using UnityEngine;
using Xunit;
using static MenuScene;

/// <summary>
/// J21: level select, reached from Upgrades1's Next; the pack and level buttons take the input
/// manager's down, touch and up events as a finger would give them.
/// </summary>
public class LevelSelectTests : GameTest
{
    /// <summary>
    /// Fetched from GameManager.Instance on every access, so it reaches the input manager of the
    /// game that is running now rather than one held from an earlier test.
    /// </summary>
    static IInput Input
    {
        get { return GameManager.Instance.GetInputManager(); }
    }

    /// <summary>
    /// Looked up by name on each access; before level select is open GameObject.Find gives null and
    /// the GetComponent call throws.
    /// </summary>
    static LevelSelectObjects Platform
    {
        get { return GameObject.Find("RoundPlatform").GetComponent<LevelSelectObjects>(); }
    }

    /// <summary>
    /// Builds on the Upgrades1 setup, then leaves it with the Next button's up event; three seconds
    /// are run before callers look up level select objects.
    /// </summary>
    static void OpenLevelSelect()
    {
        UpgradeScreensTests.OpenUpgrades1();
        Click("NextButton_Upgrades");
        Engine.RunFor(3f);
    }

    /// <summary>
    /// Down on the button, the finger at x then moved by dx, up on the button.
    /// </summary>
    static void Touch(GameObject button, float dx = 0f, float x = 640f)
    {
        // The two touch points are what tell a tap from a swipe: with dx 0 both lie at (x, 360),
        // while dx -50 moves the finger from 640 to 590 between them, which the swipe test expects
        // to turn the platform instead of opening the pack.
        Input.TriggerButtonDownEvent(button);
        Input.TriggerScreenTouchEvent(new Vector2(x, 360f));
        Input.TriggerScreenTouchEvent(new Vector2(x + dx, 360f));
        Input.TriggerButtonUpEvent(button);
        // The 1.5 seconds after the up event let the reaction to the gesture play out before the
        // caller asserts.
        Engine.RunFor(1.5f);
    }

    /// <summary>
    /// The first tap on pack 1 brings up the story popup, so it is closed here and callers land on
    /// the pack's worlds.
    /// </summary>
    static void OpenPack1()
    {
        Touch(GameObject.Find("Pack_1"));
        Click("CloseButton_StoryPopup");
        Engine.RunFor(0.5f);
    }

    /// <summary>
    /// Level select writes its path into the navigation bar's TruckNameText: the pack name, then
    /// the pack name and world once a pack is open.
    /// </summary>
    static string Path
    {
        get { return GameObject.Find("TruckNameText").GetComponent<TextMesh>().text; }
    }

    /// <summary>
    /// Localised text for an id, so the assertions follow whatever the text manager returns rather
    /// than fixed strings.
    /// </summary>
    static string Text(string id)
    {
        return GameManager.Instance.GetTextmanager().GetText(id);
    }

    [Fact]
    public void TheChosenLevelStartsAfterTheStoryShownTheFirstTime()
    {
        OpenLevelSelect();
        // The screen opens on pack 1, which is what the path shows.
        Assert.Equal(Text("pack1Name_id"), Path);

        // The first tap shows the story popup; after its close and half a second it is gone.
        Touch(GameObject.Find("Pack_1"));
        Assert.NotNull(GameObject.Find("StoryTelling_Popup"));
        Click("CloseButton_StoryPopup");
        Engine.RunFor(0.5f);
        Assert.Null(GameObject.Find("StoryTelling_Popup"));

        Touch(Platform.levelSelectWorld[0].levels[0]);
        // The platform's level card animation shows the card.
        UpgradeScene.levelPopup.SetActive(true);
        Engine.RunFor(1f);
        // The card counts from one, while the loaded scene name below counts from zero.
        Assert.Equal("1", GameObject.Find("PackNameText").GetComponent<TextMesh>().text);
        Assert.Equal("30:00", GameObject.Find("LevelTimeText").GetComponent<TextMesh>().text);
        Assert.True(GameObject.Find("StartGame_Button").activeSelf);

        Touch(GameObject.Find("StartGame_Button"));
        // Waits up to ten seconds for the level scene, then checks the status and a fresh
        // SaveManager load, so the cleared showStory[0] is checked in saved data, not only in
        // memory.
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Pack0_World0_Level0", 10f));
        Assert.Equal("Pack0_World0_Level0", GameStatus.currentLevel);
        Assert.False(Status.showPack);
        Assert.False(new SaveManager().Load().showStory[0]);
    }

    [Fact]
    public void LockedLevelsCannotBePickedAndDoneOnesAreMarked()
    {
        UpgradeScreensTests.OpenUpgrades1();
        // Edited while still on Upgrades1 so level select builds from them: level 0,0,0 done and
        // level 0,0,1 unlocked.
        Status.GetLevel(0, 0, 0).levelDone = true;
        Status.GetLevel(0, 0, 1).levelLocked = false;
        Click("NextButton_Upgrades");
        Engine.RunFor(3f);
        // Pack 2, index 1, stays locked: its collider is off so no tap reaches it, and its text is
        // at half alpha.
        Assert.False(Platform.levelSelectPacks[1].collider.enabled);
        Assert.Equal(0.5f, Platform.levelSelectPacks[1].packText.renderer.material.color.a);
        OpenPack1();

        // In world 1 the done level shows its marker and stays tappable, the unlocked level 2
        // shows its selected marker, and level 3 is hidden.
        LevelSelectWorld world = Platform.levelSelectWorld[0];
        Assert.True(world.done[0].activeSelf);
        Assert.True(world.levels[0].collider.enabled);
        Assert.True(world.selected[1].activeSelf);
        Assert.False(world.levels[2].activeSelf);
        // World 2 is locked as a whole: its first level shows the lock and takes no taps, and its
        // title is at half alpha.
        world = Platform.levelSelectWorld[1];
        Assert.True(world.locked[0].activeSelf);
        Assert.False(world.levels[0].collider.enabled);
        Assert.Equal(0.5f, world.titleText.renderer.material.color.a);
    }

    [Fact]
    public void ASwipeTurnsThePlatformWhereATapWouldOpen()
    {
        OpenLevelSelect();
        GameObject pack = GameObject.Find("Pack_1");

        // A 50-unit swipe left on Pack_1 turns to pack 2 instead of opening pack 1: the path
        // changes, pack 2's text shows and pack 1's hides.
        Touch(pack, -50f);
        Assert.Equal(Text("pack2Name_id"), Path);
        Assert.True(Platform.levelSelectPacks[1].packText.activeSelf);
        Assert.False(Platform.levelSelectPacks[0].packText.activeSelf);
        // The next button acts on its down event alone, without the touches or up event the packs
        // need.
        Input.TriggerButtonDownEvent(GameObject.Find("NextWorldButton_LevelSelect"));
        Engine.RunFor(1f);
        Assert.Equal(Text("pack3Name_id"), Path);
        // Two swipes right go back through pack 2 to pack 1, and since no tap was made no story
        // popup has opened.
        Touch(pack, 50f);
        Touch(pack, 50f);
        Assert.Equal(Text("pack1Name_id"), Path);
        Assert.Null(GameObject.Find("StoryTelling_Popup"));

        OpenPack1();
        Assert.Equal(Text("pack1Name_id") + " / 章节 1", Path);
        // With pack 1 open the path adds the world, and a left swipe on World_1 moves it on to
        // world 2.
        Touch(GameObject.Find("World_1"), -50f);
        Assert.Equal(Text("pack1Name_id") + " / 章节 2", Path);
    }

    [Fact]
    public void AGiftOpensOverLevelSelectWithoutItsReverseAnimation()
    {
        ShopTests.GiftPrefab(1);
        OpenLevelSelect();
        // The platform's opening turn leaves the screen reversed; put it back in view first.
        Animator screen = GameObject.Find("LevelSelect").GetComponent<Animator>();
        screen.Play("StartAnimation");
        // The gift is opened by message to the LevelSelect object; three frames later its popup is
        // up and the screen is still in StartAnimation.
        screen.gameObject.SendMessage("OpenGift", "1");
        Engine.Frames(3);
        Assert.NotNull(GameObject.Find("Gift1_Popup"));
        Assert.True(screen.GetCurrentAnimatorStateInfo(0).IsName("StartAnimation"));
    }

    [Fact]
    public void ItemsAreBoughtWithCoinsOrRefused()
    {
        OpenLevelSelect();
        // Set straight into the saved properties, so the total starts at 7.
        Status.savedProperties.coinsGlobal = 7;

        // Item1's down event alone buys it: 7 coins less 5 leaves 2, and both the count text and
        // the saved propPowerCount show 5.
        Input.TriggerButtonDownEvent(GameObject.Find("Item1"));
        Assert.Equal(2, Status.GetTotalCoins());
        Assert.Equal("已拥有:5", GameObject.Find("Item1Count").GetComponent<TextMesh>().text);
        Assert.Equal(5, new SaveManager().Load().propPowerCount);

        // Item2 costs more than the 2 coins left, so the coin-not-enough popup opens and neither
        // its count nor the coins change.
        Input.TriggerButtonDownEvent(GameObject.Find("Item2"));
        Engine.RunFor(0.5f);
        Assert.NotNull(GameObject.Find("CoinNotEnough_Popup"));
        Assert.Equal(0, Status.savedProperties.propMaintainCount);
        Assert.Equal(2, Status.GetTotalCoins());
    }
}
