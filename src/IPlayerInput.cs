/*
 * On-screen control events keyed by Keys, with Trigger methods to raise them; GetInput returns a
 * UserInput.
 */
using UnityEngine;

public interface IPlayerInput
{
  event ScreenControllPressed onScreenControllPressed;
  event ScreenControllReleased onScreenControllReleased;
  event ScreenControllClicked onScreenControllClicked;
  void TriggerScreenControllPressedEvent(Keys key);
  void TriggerScreenControllReleasedEvent(Keys key);
  void TriggerScreenControllClickedEvent(Keys key);
  UserInput GetInput();
}
