/*
 * Turns touch or mouse input into button and screen events each frame. Positions go to the screen
 * events. A raycast from activeCamera against the Buttons layer decides which GameObject gets the
 * button down, up, pressed, moved and hover events. On mobile every touch is handled, and last
 * frame's buttons are kept so a finger sliding off a button still yields a button up. Elsewhere,
 * Fire1 and the mouse position act as a single touch. Nothing runs until a camera is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class InputManager : MonoBehaviour, IInput
{

    private RaycastHit hit; 
    private Ray ray; 
    private Touch touch;

    public Camera activeCamera;

    /// <summary>
    /// Buttons hit in the previous frame, copied from touchList at the start of each frame with
    /// touches.
    /// </summary>
    GameObject[] touchesOld;  
    List<GameObject> touchList = new List<GameObject>();
    List<GameObject> endedList = new List<GameObject>();

    void Update()
    {
        if (activeCamera)
        {
            if (GeneralFunctions.IsMobile())
            {
                if (Input.touchCount > 0)
                {
                    touchesOld = new GameObject[touchList.Count];
                    touchList.CopyTo(touchesOld);
                    touchList.Clear();

                    for (int i = 0; i < Input.touchCount; i++)
                    {

                        touch = Input.GetTouch(i);
                        TriggerScreenTouchEvent(touch.position);

                        if (touch.phase == TouchPhase.Ended)
                        {
                            TriggerScreenTouchEndedEvent(touch.position);
                        }
                        ray = activeCamera.ScreenPointToRay(Input.GetTouch(i).position);
                        // The mask has one bit set, for the Buttons layer's index, so colliders on
                        // other layers are ignored.
                        if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
                        {
                            touchList.Add(hit.collider.gameObject);

                            if (touch.phase == TouchPhase.Began)
                            {
                                TriggerButtonDownEvent(hit.collider.gameObject);
                            }
                            if (touch.phase == TouchPhase.Ended)
                            {
                                TriggerButtonUpEvent(hit.collider.gameObject);
                                endedList.Add(hit.collider.gameObject);

                                DebugMessages.Write("button up 1 " + hit.collider.gameObject + " buton nr " + i);
                            }

                            if (touch.phase == TouchPhase.Moved)
                            {
                                TriggerScreenMovedEvent(touch.position, hit.collider.gameObject);
                            }

                            // Stationary and Canceled touches over a button land here and raise
                            // pressed.
                            if (touch.phase != TouchPhase.Began && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Moved)
                            {
                                TriggerButtonPressedEvent(hit.collider.gameObject);
                            }

                            TriggerButtonHoverEvent(hit.collider.gameObject);
                        }



                    }

                    // A button hit last frame but by no touch now lost its finger without an Ended
                    // phase over it, e.g. the finger slid off, so it gets its button up here.
                    foreach (GameObject t in touchesOld)
                    {
                        if (!touchList.Contains(t))
                        {
                            DebugMessages.Write("button up 2 " + t.name);
                            TriggerButtonUpEvent(t);
                        }
                    }
                    // A button let go this frame already had its button up; it is not held into the next frame.
                    foreach (GameObject t in endedList)
                        touchList.Remove(t);
                    endedList.Clear();
                }
                else
                {
                    // With no touches, the history is dropped, so no late button up is raised for
                    // earlier buttons.
                    touchesOld = new GameObject[0];
                    touchList.Clear();
                }
            }

            else
            {
                touchesOld = new GameObject[0];
                touchList.Clear();
                // On the mouse path the touch history is kept empty.
                ray = activeCamera.ScreenPointToRay(Input.mousePosition);

                if (Input.GetButton("Fire1"))
                {
                    TriggerScreenTouchEvent(Input.mousePosition);
                }
                if (Input.GetButtonUp("Fire1"))
                {
                    TriggerScreenTouchEndedEvent(Input.mousePosition);
                }
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
                {
                    // While Fire1 is held over a button, pressed and moved fire every frame. Down
                    // and up fire only on the press and release frames, and up only if the release
                    // happens over a button.
                    if (Input.GetButton("Fire1"))
                    {
                        TriggerButtonPressedEvent(hit.collider.gameObject);
                        TriggerScreenMovedEvent(Input.mousePosition, hit.collider.gameObject);
                    }
                    if (Input.GetButtonDown("Fire1"))
                    {
                        TriggerButtonDownEvent(hit.collider.gameObject);
                    }
                    if (Input.GetButtonUp("Fire1"))
                    {
                        TriggerButtonUpEvent(hit.collider.gameObject);
                    }
                    // Hover fires whenever the cursor is over a button, pressed or not.
                    TriggerButtonHoverEvent(hit.collider.gameObject);
                }
            }

        }
    }    

    #region events propagation
    //assign and propagate events
    public event ButtonDown onButtonDown;
    public void TriggerButtonPressedEvent(GameObject button)
    {
        if (onButtonPressed != null)
            onButtonPressed(button);
    }
    
    public event ButtonPressed onButtonPressed;
    public void TriggerButtonDownEvent(GameObject button)
    {
        if (onButtonDown != null)
            onButtonDown(button);
    }

    //on button up event
    public event ButtonUp onButtonUp;
    public void TriggerButtonUpEvent(GameObject button)
    {
        if (onButtonUp != null)
            onButtonUp(button);
    }

    //on button hover event
    public event ButtonHover onButtonHover;
    public void TriggerButtonHoverEvent(GameObject button)
    {
        if (onButtonHover != null)
            onButtonHover(button);
    }

    //on screen touch event - it's raised in every frame that touches the screen
    public event ScreenTouch onScreenTouch;
    public void TriggerScreenTouchEvent(Vector2 position)
    {
        if (onScreenTouch != null)
            onScreenTouch(position);
    }

    public event ScreenTouchEnded onScreenTouchEnded;
    public void TriggerScreenTouchEndedEvent(Vector2 position)
    {
        if (onScreenTouchEnded != null)
            onScreenTouchEnded(position);
    }
    //on screen touch event - it's raised in frame for move gestures
    public event ScreenTouchMoved onScreenMoved;
    public void TriggerScreenMovedEvent(Vector2 position,GameObject button)
    {
        if (onScreenMoved != null)
            onScreenMoved(position,button);
    }

    /// <summary>
    /// Update does nothing while activeCamera is null, so a camera has to be set here or in the
    /// inspector first.
    /// </summary>
    public void SetCamera(Camera currentCamera)
    {
        activeCamera = currentCamera;
    }
    #endregion
}
