using UnityEngine;
using Xunit;

/// <summary>
/// J23: the on-screen buttons, the arrow keys and the tilt slider become the UserInput that drives
/// the current car, as fast as the truck's upgrade allows.
/// </summary>
public class CarDrivingTests : LevelScene
{
    [Fact]
    public void TheAccelerationButtonDrivesTheTruckWithItsUpgradesAccelerationUpToItsTopSpeed()
    {
        // Upgrade 2, colour 5: acceleration 70.625 RPM a second, top 335 RPM (16.75 a second).
        Play(setup: level => Status.SetCarUpgrade(0, 2, 5));
        Rigidbody rigidbody = truck.GetComponent<Rigidbody>();
        GameObject accelerate = new GameObject(AllButtons.AccelerationButton_InGameInterface.ToString());
        for (int i = 0; i < 100; i++)
        {
            Buttons.TriggerButtonPressedEvent(accelerate);
            Engine.Frame();
        }
        Assert.Equal(2 * 70.625f * 0.05f, rigidbody.velocity.x, 1);
        for (int i = 0; i < 300; i++)
        {
            Buttons.TriggerButtonPressedEvent(accelerate);
            Engine.Frame();
        }
        Assert.Equal(16.75f, rigidbody.velocity.x, 2);
        Assert.True(truck.transform.position.x > 50);

        Buttons.TriggerButtonUpEvent(accelerate);
        Engine.RunFor(6);
        Assert.Equal(0, rigidbody.velocity.x);
    }

    [Fact]
    public void ArrowKeysDriveAndTiltAndTheSliderTilts()
    {
        Play();
        Rigidbody rigidbody = truck.GetComponent<Rigidbody>();
        Input.SetKey(KeyCode.UpArrow, true);
        Input.SetKey(KeyCode.LeftArrow, true);
        Engine.RunFor(1);
        Assert.True(rigidbody.velocity.x > 0);
        Assert.Equal(2, rigidbody.angularVelocity.z, 1);
        Input.SetKey(KeyCode.UpArrow, false);
        Input.SetKey(KeyCode.LeftArrow, false);
        Engine.Frames(2);
        Assert.Equal(0, rigidbody.angularVelocity.z);

        Buttons.TriggerButtonPressedEvent(GameObject.Find("SlideRight"));
        Engine.Frame();
        Assert.Equal(-0.2f, rigidbody.angularVelocity.z, 2);
    }
}
