/*
 * Each test starts a level with the fire, drill and chopper tutorials switched off, then taps,
 * clicks, presses keys or touches a level object, and steps the engine clock. It then checks which
 * form script is enabled and which damage-point child is active. The forms array ties the two
 * together by index: form i must have script forms[i] enabled and child i of
 * RayCastDamageDestination active, with every other index off.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// J24: the transform buttons and keys 1-4 switch the truck's form through its animator, one form
/// script enabled at a time; the button of the form a level asks for pulses.
/// </summary>
public class CarTransformTests : LevelScene
{
    /// <summary>
    /// Indexed by form number, as keys Alpha1 to Alpha4 are used below: 0 is the plain truck, 1 the
    /// fire truck, 3 the chopper.
    /// </summary>
    Type[] forms = { typeof(Truck), typeof(FireTruck), typeof(Drill), typeof(Chopper) };

    /// <summary>
    /// Passed as the Play setup, so all three saved tutorial flags are off before the level starts.
    /// </summary>
    void NoTutorials()
    {
        Status.savedProperties.showFireTutorial = false;
        Status.savedProperties.showDrillTutorial = false;
        Status.savedProperties.showChopperTutorial = false;
    }

    /// <summary>
    /// Only that form's script is enabled, and only its damage points are on.
    /// </summary>
    void AssertForm(int form)
    {
        for (int i = 0; i < 4; i++)
        {
            // GetComponent(Type) returns a Component, which has no enabled property, hence the
            // cast to Behaviour.
            Assert.Equal(i == form, ((Behaviour)truck.GetComponent(forms[i])).enabled);
            Assert.Equal(i == form, truck.transform.Find("RayCastDamageDestination").GetChild(i).gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheGunButtonSwitchesToTheGunWhenTheTruckHasFoldedAndTapsWaitForTheAnimation()
    {
        // With animated: true the form change waits for the animator, and the drill tap follows
        // the gun tap at once. The test expects the drill tap to be dropped: form 1 is reached,
        // and one second later it still holds.
        Play(animated: true, setup: level => NoTutorials());
        AssertForm(0);
        Tap(TransformButtons.GunButton.ToString());
        Tap(TransformButtons.DrillButton.ToString());
        AssertForm(0);
        Assert.True(Engine.RunUntil(() => truck.GetComponent<FireTruck>().enabled));
        AssertForm(1);
        Assert.NotNull(GameObject.Find(TransformButtons.TruckButton.ToString()));
        Engine.RunFor(1);
        AssertForm(1);

        // Alpha4 is held for exactly one frame and released before the wait, so that single press
        // must start the switch to form 3.
        Input.SetKey(KeyCode.Alpha4, true);
        Engine.Frame();
        Input.SetKey(KeyCode.Alpha4, false);
        Assert.True(Engine.RunUntil(() => truck.GetComponent<Chopper>().enabled));
        AssertForm(3);
        // In chopper form the rotor object under Wheel0 is active and LeftArrow is not found.
        // After the switch back to form 0, Find no longer finds the rotor.
        Assert.True(GameObject.Find("Wheel0/Heli_U0").activeSelf);
        Assert.Null(GameObject.Find("LeftArrow"));
        Engine.RunFor(1);
        Input.SetKey(KeyCode.Alpha1, true);
        Engine.Frame();
        Input.SetKey(KeyCode.Alpha1, false);
        Assert.True(Engine.RunUntil(() => truck.GetComponent<Truck>().enabled));
        AssertForm(0);
        Assert.Null(GameObject.Find("Wheel0/Heli_U0"));
    }

    [Fact]
    public void TheButtonOfTheFormTheLevelAsksForPulsesUntilTheCarTransforms()
    {
        Play(setup: level => NoTutorials());
        Transform drill = GameObject.Find(TransformButtons.DrillButton.ToString()).transform;
        // Touching a NextTransform object that names the drill form should start the drill button
        // pulsing, seen 0.2 s later as a scale other than one and a red sprite.
        Touch(Place("NextTransform", TransformMode.Drill.ToString(), 5));
        Engine.RunFor(0.2f);
        Assert.NotEqual(Vector3.one, drill.localScale);
        Assert.Equal(Color.red, drill.GetComponentInChildren<SpriteRenderer>().color);
        // Play is called without animated: true here, so one frame after the click the drill
        // script is on and the button's scale is back to one.
        Click(drill.name);
        Engine.Frame();
        Assert.True(truck.GetComponent<Drill>().enabled);
        Assert.Equal(Vector3.one, drill.localScale);
    }
}
