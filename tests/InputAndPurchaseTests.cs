/*
 * Checks two things. First, the input manager's events for mouse and touch input over a Play
 * button, in the order one frame raises them. Second, that PurchaseManager grants a purchase only
 * when OnPurchase is called. Event handlers append to one list, and a helper runs one frame and
 * returns that frame's events.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// J9 input through the GUI camera onto the Buttons layer; J10 purchases through the Android bridge.
/// </summary>
public class InputAndPurchaseTests : StartupTest
{
    [Fact]
    public void MouseAndTouchesReachTheButtonUnderThem()
    {
        StartGame();
        IInput input = GameManager.Instance.GetInputManager();
        Vector3 at = new Vector3(0f, 0f, 5f);
        Button("Play", at);
        // A plain collider on the same ray as the button; the events still name Play.
        Make("Decor").AddComponent<BoxCollider>().transform.position = new Vector3(0f, 0f, 3f);
        List<string> events = new List<string>();
        input.onScreenTouch += position => events.Add("touch");
        input.onScreenTouchEnded += position => events.Add("ended");
        input.onButtonPressed += button => events.Add("pressed " + button.name);
        input.onScreenMoved += (position, button) => events.Add("moved " + button.name);
        input.onButtonDown += button => events.Add("down " + button.name);
        input.onButtonUp += button => events.Add("up " + button.name);
        input.onButtonHover += button => events.Add("hover");
        Vector2 screen = CameraManagerGlobal.guiCamera.WorldToScreenPoint(at);
        // Runs a frame and returns its events joined in the order they were raised, then clears
        // the list for the next frame.
        System.Func<string> frame = () =>
        {
            Engine.Frame();
            string result = string.Join(",", events);
            events.Clear();
            return result;
        };

        // The pointer over the button without a press gives only hover.
        Input.mousePosition = screen;
        Assert.Equal("hover", frame());
        Input.SetButton("Fire1", true);
        Assert.Equal("touch,pressed Play,moved Play,down Play,hover", frame());
        Input.SetButton("Fire1", false);
        Assert.Equal("ended,up Play,hover", frame());
        Input.mousePosition = Vector3.zero;
        Assert.Equal("", frame());

        // On Android, touches drive the events instead of the mouse, and each phase gives its own
        // set. Began gives down, Moved gives moved, Stationary gives pressed, and Ended gives
        // ended and up.
        Application.platform = RuntimePlatform.Android;
        string[] expected =
        {
            "touch,down Play,hover", "touch,moved Play,hover", "touch,pressed Play,hover", "touch,ended,up Play,hover"
        };
        TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary, TouchPhase.Ended };
        for (int i = 0; i < phases.Length; i++)
        {
            Input.SetTouches(new Touch(screen, phases[i]));
            Assert.Equal(expected[i], frame());
        }

        // A finger that slides off the button lets it go.
        Input.SetTouches(new Touch(screen, TouchPhase.Began));
        frame();
        // Moving the finger away gives up for the button but no ended event.
        Input.SetTouches(new Touch(Vector2.zero, TouchPhase.Moved));
        Assert.Equal("touch,up Play", frame());
    }

    [Fact]
    public void APurchaseGrantsNothingUntilThePaidAnswerComes()
    {
        StartGame();
        // Music is turned off first, so reading 1 after the frame shows the new PurchaseManager's
        // frame turned it on.
        PlayerPrefs.SetInt("music", 0);
        Make("PurchaseManager").AddComponent<PurchaseManager>();
        Engine.Frame();
        // ShopControl turned music and sound on.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));

        string granted = "";
        PurchaseManager.Purchase("200金币", "2.00", () => granted += "coins");
        PurchaseManager.Purchase("5个能量核心", "5.00", () => granted += "power");
        // Two seconds of frames grant neither purchase; only the answer does.
        Engine.RunFor(2f);
        Assert.Equal("", granted);

        // The paid answer runs the grant of the purchase asked last.
        PurchaseManager.instance.OnPurchase();
        // Only the second grant runs; the first purchase's grant never runs.
        Assert.Equal("power", granted);
    }
}
