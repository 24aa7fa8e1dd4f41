/*
 * Exercises small components on hand-built objects: the waypoint fly camera, the music slider, the
 * acceleration and tilt sliders, page dragging, the cursor swapper, the network wait mask, the
 * wheel pose and the replay bonus clock. Mouse holds or releases the mouse over a world point for
 * one frame, so each drag needs a press on the knob before it moves. The tests that use Mouse call
 * StartGame first.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// J11: small components on the objects their scene would hold.
/// </summary>
public class SmallComponentsTests : StartupTest
{
    [Fact]
    public void FlyCamFliesTheWaypointPathInOrderAndLoops()
    {
        GameObject path = Make("Waypoints");
        path.transform.position = new Vector3(0f, 0f, 40f);
        Vector3 second = new Vector3(40f, 0f, 40f);
        Make("Waypoint2", path).transform.position = second;
        path.AddComponent<WaypointCam>();
        Transform cam = Make("FlyCam").AddComponent<FlyCam>().transform;

        foreach (Vector3 point in new[] { path.transform.position, second, path.transform.position })
        {
            // The camera must come within 10 units of the path's start, then the second waypoint,
            // then the start again, each within 20 s.
            Assert.True(Engine.RunUntil(() => (cam.position - point).magnitude < 10f, 20f));
        }
    }

    [Fact]
    public void SliderFollowsTheDraggedKnobWithinItsSides()
    {
        StartGame();
        GameObject slider = Make("MusicSlider");
        Slider script = slider.AddComponent<Slider>();
        script.slideButton = Button("SlideButton", new Vector3(0f, 0f, 5f), slider);
        float value = -1f;
        script.onSlideWasMoved += v => value = v;
        Engine.RunFor(0.6f);

        Mouse(new Vector3(0f, 0f, 5f), true);
        Mouse(new Vector3(1.05f, 0f, 5f), true);
        // Dragging 1.05 right reads 0.75, and the knob stops at x 2.1 reading 1. That fits 0.5 at
        // the centre and 4.2 units for the full range.
        Assert.InRange(value, 0.74f, 0.76f);
        Mouse(new Vector3(4f, 0f, 5f), true);
        Assert.Equal(1f, value);
        Assert.Equal(2.1f, script.slideButton.transform.localPosition.x, 3);
        Mouse(new Vector3(4f, 0f, 5f), false);
        // A new press at x -1 is not on the knob, which now sits at 2.1, so the value stays 1.
        Mouse(new Vector3(-1f, 0f, 5f), true);
        Assert.Equal(1f, value);
        Mouse(new Vector3(-1f, 0f, 5f), false);
    }

    [Fact]
    public void PlayerSliderStepsDragsAndSpringsBackWhenReleased()
    {
        StartGame();
        GameObject holder = Make("AccelerationSlider");
        SliderPlayerController slider = holder.AddComponent<SliderPlayerController>();
        slider.isVertical = true;
        slider.slideButton = Button("Knob", new Vector3(0f, 0f, 5f), holder);
        slider.rightButton = Button("Up", new Vector3(3f, 0f, 5f), holder);
        slider.leftButton = Button("Down", new Vector3(-3f, 0f, 5f), holder);
        float value = 0f;
        bool released = false;
        slider.onSliderWasMoved += v => value = v;
        slider.onSliderWasReleased += () => released = true;
        Engine.Frame();

        Mouse(slider.rightButton.transform.position, true);
        Mouse(slider.rightButton.transform.position, true);
        // Two held frames on the up button give 0.2.
        Assert.Equal(0.2f, value, 3);
        Mouse(slider.rightButton.transform.position, false);
        Mouse(slider.slideButton.transform.position, true);
        Mouse(new Vector3(0f, 0.6f, 5f), true);
        // A vertical drag maps y directly: y 0.6 reads 0.6, and y 1.4 is clamped to 1.
        Assert.Equal(0.6f, value, 3);
        Mouse(new Vector3(0f, 1.4f, 5f), true);
        Assert.Equal(1f, value, 3);
        Assert.False(released);
        Mouse(new Vector3(0f, 1.4f, 5f), false);
        Assert.True(released);
        // Release fires onSliderWasReleased and snaps the knob back to y 0.
        Assert.Equal(0f, slider.slideButton.transform.position.y, 3);
    }

    [Fact]
    public void AHorizontalPlayerSliderLetsGoOfItsKnob()
    {
        StartGame();
        SliderPlayerController slider = Make("TiltSlider").AddComponent<SliderPlayerController>();
        slider.slideButton = Button("Knob", new Vector3(0f, 0f, 5f), slider.gameObject);
        int releases = 0;
        slider.onSliderWasReleased += () => releases++;
        Engine.Frame();

        for (int i = 1; i <= 2; i++)
        {
            Mouse(slider.slideButton.transform.position, true);
            Mouse(new Vector3(0.8f, 0f, 5f), true);
            Mouse(new Vector3(0.8f, 0f, 5f), false);
            // Each round counts one release and returns the knob to x 0, so the knob is let go
            // every time.
            Assert.Equal(i, releases);
            Assert.Equal(0f, slider.slideButton.transform.position.x, 3);
        }
    }

    [Fact]
    public void PagesMoveOnlyWhileTheirKnobIsHeldAndStayWithinTheirSides()
    {
        StartGame();
        ChangePageOnDrag drag = Make("Pages").AddComponent<ChangePageOnDrag>();
        drag.slideButton = Button("PageKnob", new Vector3(0f, 0f, 5f), drag.gameObject);
        Engine.Frame();

        Mouse(new Vector3(3f, 0f, 5f), true);
        Engine.RunFor(0.5f);
        Mouse(new Vector3(3f, 0f, 5f), false);
        // A press off the knob at x 3 moves nothing, even when held for 0.5 s.
        Assert.Equal(0f, drag.slideButton.transform.position.y);

        Mouse(new Vector3(0f, 0f, 5f), true);
        Engine.RunFor(2f);
        // Held on the knob for 2 s, the pages move up and stop at y 1.
        Assert.Equal(1f, drag.slideButton.transform.position.y);
        Mouse(drag.slideButton.transform.position, false);
    }

    [Fact]
    public void SlidersTakeInputAgainWhenTheirPanelIsShownAgain()
    {
        StartGame();
        GameObject panel = Make("Panel");
        ChangePageOnDrag drag = Make("Pages", panel).AddComponent<ChangePageOnDrag>();
        drag.slideButton = Button("PageKnob", new Vector3(0f, 0f, 5f), panel);
        SliderPlayerController slider = Make("TiltSlider", panel).AddComponent<SliderPlayerController>();
        slider.slideButton = Button("Knob", new Vector3(0f, -2f, 5f), panel);
        float value = 0f;
        slider.onSliderWasMoved += v => value = v;
        Engine.Frame();
        panel.SetActive(false);
        Engine.Frame();
        // After the panel is hidden and shown again, both the page drag and the tilt slider must
        // still take input.
        panel.SetActive(true);

        Mouse(drag.slideButton.transform.position, true);
        Mouse(drag.slideButton.transform.position, true);
        Mouse(drag.slideButton.transform.position, false);
        Assert.True(drag.slideButton.transform.position.y > 0f);
        Mouse(slider.slideButton.transform.position, true);
        Mouse(new Vector3(0.5f, -2f, 5f), true);
        // The tilt knob sits at y -2, so x 0.5 on that row reads 0.5.
        Assert.Equal(0.5f, value, 3);
    }

    [Fact]
    public void CursorSwapsOnlyWhenAnotherIsAsked()
    {
        CursorManager cursor = Make("Cursor").AddComponent<CursorManager>();
        cursor.defaultCursor = new Texture2D(32, 32);
        cursor.hoverCursor = new Texture2D(32, 32);
        Engine.Frame();
        Assert.Same(cursor.defaultCursor, Cursor.currentTexture);
        cursor.SetHoverCursor();
        Assert.Same(cursor.hoverCursor, Cursor.currentTexture);
        // The cursor is cleared from outside. SetHoverCursor then does nothing, because it swaps
        // only when a different cursor is asked for than the one it last set.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        cursor.SetHoverCursor();
        Assert.Null(Cursor.currentTexture);
        cursor.SetDefaultCursor();
        Assert.Same(cursor.defaultCursor, Cursor.currentTexture);
    }

    [Fact]
    public void NetworkMaskAddsDotsThenStartsOver()
    {
        NetworkRequestMask mask = Make("NetworkRequestMask").AddComponent<NetworkRequestMask>();
        mask.content = Make("Content").AddComponent<TextMesh>();
        mask.content.text = "正在兑换中";
        Engine.Frame();
        // One dot appears on the first frame. After 2.6 s more there are six, and 0.5 s later the
        // text is back to the bare string.
        Assert.Equal("正在兑换中.", mask.content.text);
        Engine.RunFor(2.6f);
        Assert.Equal("正在兑换中......", mask.content.text);
        Engine.RunFor(0.5f);
        Assert.Equal("正在兑换中", mask.content.text);
    }

    [Fact]
    public void WheelsArePosedHalfwayThroughTheirClip()
    {
        GameObject wheels = Make("Wheels");
        AnimationState clip = wheels.AddComponent<Animation>().AddState("Suspension_Trucks", 2f);
        wheels.AddComponent<WheelsUpdater>();
        Engine.Frames(5);
        Assert.True(clip.enabled);
        // The clip is 2 s long, so time 1 holds the wheels at its midpoint.
        Assert.Equal(1f, clip.time);
    }

    [Fact]
    public void ReplayBonusCountsConsecutiveDaysAndHoursBetweenReplays()
    {
        // ago turns an hours offset into the DateTime binary form, stored as a string under a
        // PlayerPrefs key.
        Func<double, string> ago = hours => DateTime.Now.AddHours(-hours).ToBinary().ToString();
        Assert.Equal("0", ReplayBonusManager.GetTimeDifference());
        // With nothing stored, the first call returns 0. The next returns a countdown from 23:59,
        // so the first call stored the current time.
        Assert.StartsWith("23:59:", ReplayBonusManager.GetTimeDifference());
        PlayerPrefs.SetString("sysString", ago(25));
        Assert.Equal("1", ReplayBonusManager.GetTimeDifference());
        PlayerPrefs.SetString("sysString", ago(30));
        Assert.Equal("2", ReplayBonusManager.GetTimeDifference());
        PlayerPrefs.SetString("sysString", ago(72));
        // Stored times 25 and 30 hours back give 1, then 2. A time 72 hours back resets the count
        // to 0.
        Assert.Equal("0", ReplayBonusManager.GetTimeDifference());

        Assert.True(ReplayBonusManager.HasTimePassed("replay", 2));
        ReplayBonusManager.SaveTime("replay");
        Assert.False(ReplayBonusManager.HasTimePassed("replay", 2));
        PlayerPrefs.SetString("replay", ago(3));
        // HasTimePassed is true with no saved time and false just after SaveTime. It is true again
        // once the key holds a time 3 hours back, past the 2 given.
        Assert.True(ReplayBonusManager.HasTimePassed("replay", 2));
    }
}
