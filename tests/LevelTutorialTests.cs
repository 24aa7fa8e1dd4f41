/*
 * Plays a level set to the gun tutorial and follows it to the end. The gun button carries the
 * tutorial arrow, and other transforms are refused until the gun is picked. Then the fire button's
 * arrow stops time until fire is pressed, and the helicopter later gets the same pause. The
 * asserts read arrow children by their clone name, the truck's components, Time.timeScale and the
 * saved tutorial flags.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J26: the gun tutorial the level holds, its fire tutorial, and the helicopter's up tutorial, with
/// their arrows.
/// </summary>
public class LevelTutorialTests : LevelScene
{
    [Fact]
    public void TheGunTutorialPointsAtTheGunThenStandsTheGameUntilFireAndTheHelicopterOneUntilUp()
    {
        Play(setup: level => level.WhatTutorialType = TutorialType.tutorial_gun);
        Transform gun = GameObject.Find(TransformButtons.GunButton.ToString()).transform;
        Transform fire = GameObject.Find(AllButtons.FireButton_InGameInterface.ToString()).transform;
        Assert.NotNull(gun.Find("ArrowHolder_InGame(Clone)"));
        // The drill is refused while the tutorial waits for the gun; picking the gun removes its
        // arrow and clears the saved fire tutorial flag.
        Click(TransformButtons.DrillButton.ToString());
        Assert.False(truck.GetComponent<Drill>().enabled);
        Click(gun.name);
        Assert.True(truck.GetComponent<FireTruck>().enabled);
        Assert.Null(gun.Find("ArrowHolder_InGame(Clone)"));
        Assert.False(Status.savedProperties.showFireTutorial);

        // Two seconds after the gun, the fire arrow appears and timeScale is 0; a press on fire
        // brings it back to 1 and sets the tutorial type to none.
        Engine.RunFor(2);
        Assert.NotNull(fire.Find("ArrowHolder_InGame(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Buttons.TriggerButtonPressedEvent(fire.gameObject);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(fire.Find("ArrowHolder_InGame(Clone)"));
        Assert.Equal(TutorialType.tutorial_none, Level.WhatTutorialType);

        Engine.RunFor(1.5f);
        // The helicopter does the same, and after its fire press the level is no longer a
        // tutorial.
        Click(TransformButtons.HelicopterButton.ToString());
        Assert.True(truck.GetComponent<Chopper>().enabled);
        Assert.False(Status.savedProperties.showChopperTutorial);
        Engine.RunFor(2);
        Assert.NotNull(fire.Find("ArrowHolder_InGame(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Buttons.TriggerButtonPressedEvent(fire.gameObject);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(fire.Find("ArrowHolder_InGame(Clone)"));
        Assert.False(Level.IsTutorial);
    }
}
