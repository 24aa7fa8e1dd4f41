/*
 * Input source that reports button down, up, hover and pressed, plus touch start, move and end,
 * through events. Each event is paired with a Trigger method that raises it. SetCamera hands the
 * source a camera.
 */
using UnityEngine;

public interface IInput
{
	event ButtonDown onButtonDown;
	event ButtonUp onButtonUp;
	event ButtonHover onButtonHover;
	event ButtonPressed onButtonPressed;
  event ScreenTouch onScreenTouch;
  event ScreenTouchEnded onScreenTouchEnded;
  event ScreenTouchMoved onScreenMoved;

	void TriggerButtonDownEvent(GameObject button);
	void TriggerButtonUpEvent(GameObject button);
	void TriggerButtonHoverEvent(GameObject button);
	void TriggerButtonPressedEvent(GameObject button);
  void TriggerScreenTouchEvent(Vector2 position);
  void TriggerScreenTouchEndedEvent(Vector2 position);
  void TriggerScreenMovedEvent(Vector2 position, GameObject button);
  void SetCamera(Camera currentCamera);
}
