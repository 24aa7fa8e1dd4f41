/*
 * A horizontal slider whose knob follows a dragged touch between local x −2.1 and 2.1 and reports
 * its place as a 0–1 value through onSlideWasMoved. Start launches one coroutine that waits for
 * the input manager, picks a camera and subscribes touch-move and touch-end handlers, and another
 * that resets the bounds after half a second. A touch-move on the knob adds the MoveSlider
 * handler, but only when no Slider holds the static flag; touch-end removes it and clears the
 * flag.
 */
using UnityEngine;
using System.Collections;

public class Slider : MonoBehaviour {

	protected IInput inputManager;
	public GameObject slideButton;
	internal float valueSlide;
	Vector3 mousePosition;
	bool slidePressed;
	float distanceMargins;
	float distanceSliderMargin;
	float leftSide = -2.1f;
	float rightSide = 2.1f;

	public bool isPopUp;
	bool isDisable;
	internal bool isMoving;
	/// <summary>
	/// This flag is static and shared by every Slider, so only one of them can be dragged at a
	/// time.
	/// </summary>
	internal static bool alreadyIsMoving;

	private Camera activeCamera;
	/// <summary>
	/// These flags stop the Add methods from subscribing a handler twice. The Remove methods clear
	/// their flag and unsubscribe unconditionally.
	/// </summary>
	private bool touchEventsAdded;
	private bool moveSLiderEventAdded;


	public delegate void SlideWasMoved(float value);
	public event SlideWasMoved onSlideWasMoved;
	
	public void TriggerSlideWasMovedEvent(float value){
		if(onSlideWasMoved != null){
			onSlideWasMoved(value);
		}
	}



	#region Slider
	void Start () {
		StartCoroutine ("InitializeSlider");
		StartCoroutine ("InitializareValori");
	}	
	public void InitializareSlider(float value){
		// This is the inverse of CheckSlideValue: 0 maps to x −2.1, 1 to 2.1, and 0.25 to −1.05.
		// Only x changes, and no event is raised.
		slideButton.transform.localPosition = new Vector3(-2.1f + value * 4.2f,slideButton.transform.localPosition.y,slideButton.transform.localPosition.z);
	}

	IEnumerator InitializareValori(){
		yield return new WaitForSeconds(0.5f);
		leftSide = -2.1f;
		rightSide = 2.1f;
	}

	IEnumerator InitializeSlider(){
		inputManager = Singleton<GameManager>.Instance.GetInputManager();
		
		while(inputManager == null){
			inputManager = Singleton<GameManager>.Instance.GetInputManager();
			yield return null;
		}
		if(isPopUp){
			activeCamera = CameraManagerGlobal.popupCamera;
		}else{
			activeCamera = CameraManagerGlobal.guiCamera;
		}
		
		AddTouchEvents();
	}



void AddTouchEvents(){
	if(!touchEventsAdded){
		touchEventsAdded = true;

		inputManager.onScreenMoved +=  new ScreenTouchMoved(PerformClickActionsTouch);
		inputManager.onScreenTouchEnded += new ScreenTouchEnded(ReleaseSlidersTouch);
	}
}


void RemoveTouchEvents(){
	touchEventsAdded = false;
	
	inputManager.onScreenMoved -=  new ScreenTouchMoved(PerformClickActionsTouch);
	inputManager.onScreenTouchEnded -= new ScreenTouchEnded(ReleaseSlidersTouch);
}

void AddMoveSLiderEvents(){
	if(!moveSLiderEventAdded){
		moveSLiderEventAdded = true;
			inputManager.onScreenTouch +=  new ScreenTouch(MoveSlider);
	}
}

void RemoveMoveSliderEvents(){
	moveSLiderEventAdded = false;
	inputManager.onScreenTouch -=  new ScreenTouch(MoveSlider);
}

	
	void PerformClickActionsTouch(Vector2 position,GameObject button)
	{
		// Checking the static flag means a second slider touched during another's drag is ignored
		// until that drag's touch ends.
		if(button == slideButton && !alreadyIsMoving)
		{
			AddMoveSLiderEvents();
			alreadyIsMoving = true;
			isMoving = true;
			slidePressed = true;
		}
	}


	void Update(){

	}

	void ReleaseSlidersTouch(Vector2 position)
	{
		slidePressed = false;
		alreadyIsMoving = false;
		RemoveMoveSliderEvents();
	}

	void CheckMargin()
	{
		if(slideButton.transform.localPosition.x >= rightSide)
		{
			slideButton.transform.localPosition = new Vector3(rightSide,slideButton.transform.localPosition.y,
			                                             slideButton.transform.localPosition.z);						    
		}
		if(slideButton.transform.localPosition.x <= leftSide){
			slideButton.transform.localPosition = new Vector3(leftSide,slideButton.transform.localPosition.y,
			                                             slideButton.transform.localPosition.z);
		}
	}


	void MoveSlider(Vector2 position)
	{
		
		if(slidePressed)
		{
			mousePosition = GeneralFunctions.ScreenToWorld(position,activeCamera);
			// This sets world x from the converted touch, while CheckMargin and CheckSlideValue
			// read and write localPosition.
			slideButton.transform.position = new Vector3(mousePosition.x,slideButton.transform.position.y,
			                                             slideButton.transform.position.z);

		}
		// The clamp and the event run on every touch while MoveSlider is subscribed, even if
		// slidePressed is false.
		CheckMargin();
		CheckSlideValue();
	}

	void CheckSlideValue()
	{
		distanceMargins = rightSide - leftSide;
		distanceSliderMargin = slideButton.transform.localPosition.x - leftSide;
		// Example: a local x of 0.42 gives (0.42 + 2.1) / 4.2 = 0.6.
		valueSlide = distanceSliderMargin /  distanceMargins;

		TriggerSlideWasMovedEvent(valueSlide);
	}

	void OnDestroy()
	{
		// Releasing first clears the shared static flag, so other sliders are not left blocked if
		// this one is destroyed mid-drag.
		if(slidePressed)
			ReleaseSlidersTouch(Vector2.zero);
		if(inputManager != null)
			RemoveTouchEvents();
	}

#endregion
}
