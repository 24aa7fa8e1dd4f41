/*
 * Keeps the current control state: presses and releases set their key's flag before listeners hear
 * of them, clicks only notify listeners, and the tilt value stays until StopTilt sets it to 0.
 */
using UnityEngine;

/// <summary>
/// The player's controls as one UserInput for the car's Move: PlayerInputView presses and releases
/// the keys (on-screen buttons and arrow keys), the in-game sliders tilt; clicks ask for a form.
/// </summary>
public class PlayerInputController : IPlayerInput
{
    UserInput input = new UserInput();

    public event ScreenControllPressed onScreenControllPressed;
    public event ScreenControllReleased onScreenControllReleased;
    public event ScreenControllClicked onScreenControllClicked;

    /// <summary>
    /// The flag is set first, so a listener that reads GetInput in its handler already sees the key
    /// as held.
    /// </summary>
    public void TriggerScreenControllPressedEvent(Keys key)
    {
        SetKey(key, true);
        if (onScreenControllPressed != null)
        {
            onScreenControllPressed(key);
        }
    }

    public void TriggerScreenControllReleasedEvent(Keys key)
    {
        SetKey(key, false);
        if (onScreenControllReleased != null)
        {
            onScreenControllReleased(key);
        }
    }

    /// <summary>
    /// A click changes no flag, so it never shows in GetInput; only the listeners learn of it.
    /// </summary>
    public void TriggerScreenControllClickedEvent(Keys key)
    {
        if (onScreenControllClicked != null)
        {
            onScreenControllClicked(key);
        }
    }

    public UserInput GetInput()
    {
        return input;
    }

    /// <summary>
    /// The value is stored as given, with no clamping.
    /// </summary>
    public void Tilt(float value)
    {
        input.tiltValue = value;
    }

    public void StopTilt()
    {
        input.tiltValue = 0;
    }

    /// <summary>
    /// Any key other than these five cases leaves the input unchanged.
    /// </summary>
    void SetKey(Keys key, bool pressed)
    {
        switch (key)
        {
            case Keys.up:
                input.up = pressed;
                break;
            case Keys.down:
                input.down = pressed;
                break;
            case Keys.left:
                input.left = pressed;
                break;
            case Keys.right:
                input.right = pressed;
                break;
            case Keys.fire:
                input.fire = pressed;
                break;
        }
    }
}
