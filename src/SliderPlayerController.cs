/*
 * A stick-like control whose knob moves up to one unit either side of its start, on x, or on y
 * when isVertical is set, and snaps back to the start when the touch ends. Presses on leftButton
 * and rightButton step it by 0.1. A press on the knob arms one drag step: MoveSlider jumps the
 * knob to the touch's world coordinate and then disarms, so each step needs a new press event.
 * Every move clamps the knob and raises onSliderWasMoved with its offset from the start; release
 * raises onSliderWasReleased once before the reset.
 */
using UnityEngine;
using System.Collections;

public class SliderPlayerController : MonoBehaviour 
{

	protected IInput inputManager;
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject slideButton;
	internal float valueSlide;
	Vector3 mousePosition;
	bool slidePressed;
	float distanceSliderMargin;
	float leftSide;
	float rightSide;
	/// <summary>
	/// defaultPosition is the start x, or the start y when vertical, and leftSide and rightSide are
	/// set to defaultPosition − 1 and + 1. In vertical mode, leftSide is therefore the lower limit.
	/// </summary>
	float defaultPosition;
	public bool isVertical;
	public bool isPopUp;

	private Camera activeCamera;
	private bool sliderIsReleased;

	//********************************EVENTS**************************************
	#region Events
	public delegate void SliderWasMoved(float value);
	public event SliderWasMoved onSliderWasMoved;
	
	public void TriggerSliderWasMovedEvent(float value){
		if(onSliderWasMoved != null){
			onSliderWasMoved(value);
		}
	}


	public delegate void SliderWasReleased();
	public event SliderWasReleased onSliderWasReleased;
	
	public void TriggerSliderWasReleasedEvent(){
		if(onSliderWasReleased != null){
			onSliderWasReleased();
		}
	}




	#endregion Events



	void Start () {
		if(!isVertical){
			defaultPosition = slideButton.transform.position.x;
			leftSide = slideButton.transform.position.x - 1f;
			rightSide = slideButton.transform.position.x + 1f;
		}else{
			defaultPosition = slideButton.transform.position.y;
			leftSide = slideButton.transform.position.y - 1f;
			rightSide = slideButton.transform.position.y + 1f;
		}
		
		StartCoroutine("InitializeSlider");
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
		
		inputManager.onButtonPressed +=  new ButtonPressed(PerformClickActions);	
		inputManager.onScreenTouchEnded += new ScreenTouchEnded(ReleaseSlider);
		inputManager.onScreenTouch +=  new ScreenTouch(MoveSlider);
		// Starting in the released state means touch-ends before any knob press do nothing in
		// DoReleaseSliderAction.
		sliderIsReleased = true;
	}

	void OnEnable(){
		if(inputManager != null){
			inputManager.onButtonPressed +=  new ButtonPressed(PerformClickActions);
			inputManager.onScreenTouchEnded += new ScreenTouchEnded(ReleaseSlider);
			inputManager.onScreenTouch +=  new ScreenTouch(MoveSlider);
		}
	}

	void OnDisable(){
		if(inputManager != null){
			inputManager.onButtonPressed -=  new ButtonPressed(PerformClickActions);
			inputManager.onScreenTouchEnded -= new ScreenTouchEnded(ReleaseSlider);
			inputManager.onScreenTouch -=  new ScreenTouch(MoveSlider);
		}
	}

	void TransformPosition(float x,float y,float z){
		slideButton.transform.position = new Vector3(x,y,z);
		CheckMargin();
		CheckSlideValue();
	}

	void PerformClickActions(GameObject button)
	{
		
		// slidePressed is cleared first, so any press that is not on the knob cancels a pending
		// drag step.
		slidePressed = false;
		if(!isVertical){
			if(button == rightButton)
			{
				// The step goes through TransformPosition, so it is clamped and raises
				// onSliderWasMoved. About ten right presses from the start reach the +1 limit.
				TransformPosition(slideButton.transform.position.x + 0.1f,slideButton.transform.position.y,slideButton.transform.position.z);

			}
			if(button == leftButton)
			{
				TransformPosition(slideButton.transform.position.x - 0.1f,slideButton.transform.position.y,slideButton.transform.position.z);

			}
			if(button == slideButton)
			{
				slidePressed = true;
				sliderIsReleased = false;
			}
		}else{
			if(button == rightButton)
			{				
				TransformPosition(slideButton.transform.position.x,slideButton.transform.position.y + 0.1f,slideButton.transform.position.z);
			}
			if(button == leftButton)
			{
				TransformPosition(slideButton.transform.position.x,slideButton.transform.position.y - 0.1f,slideButton.transform.position.z);		                                 	
			}
			if(button == slideButton)
			{
				slidePressed = true;
				sliderIsReleased = false;
			}
		}


	}

	void ReleaseSlider(Vector2 position)
	{
		DoReleaseSliderAction();
	}


	void DoReleaseSliderAction()
	{
		
		// sliderIsReleased is set false only by a knob press, so the release event fires at most
		// once per knob press and never for touch-ends elsewhere.
		if(!sliderIsReleased)
		{		
			Debug.Log("DoReleaseSliderAction" + gameObject);
			// Listeners run before the knob moves back. The reset does not call CheckSlideValue,
			// so valueSlide keeps the last offset it was given.
			TriggerSliderWasReleasedEvent();
		if(!isVertical){
			slideButton.transform.position = new Vector3(defaultPosition,slideButton.transform.position.y,
			                                             slideButton.transform.position.z);
		}else{
			slideButton.transform.position = new Vector3(slideButton.transform.position.x,defaultPosition,
			                                             slideButton.transform.position.z);
		}

			sliderIsReleased = true;
		}
	}

	void CheckMargin()
	{
		if(!isVertical){
			if(slideButton.transform.position.x >= rightSide)
			{
				slideButton.transform.position = new Vector3(rightSide,slideButton.transform.position.y,
				                                             slideButton.transform.position.z);						    
			}
			if(slideButton.transform.position.x <= leftSide){
				slideButton.transform.position = new Vector3(leftSide,slideButton.transform.position.y,
				                                             slideButton.transform.position.z);
			}
		}else{
			if(slideButton.transform.position.y > rightSide)
			{
				slideButton.transform.position = new Vector3(slideButton.transform.position.x,rightSide,
				                                             slideButton.transform.position.z);						    
			}
			if(slideButton.transform.position.y < leftSide){
				slideButton.transform.position = new Vector3(slideButton.transform.position.x,leftSide,
				                                             slideButton.transform.position.z);
			}
		}
	}


	void MoveSlider(Vector2 position)
	{

		if(slidePressed)
		{
			mousePosition = GeneralFunctions.ScreenToWorld(position,activeCamera);
			if(!isVertical){
				slideButton.transform.position = new Vector3(mousePosition.x,slideButton.transform.position.y,
				                                             slideButton.transform.position.z);
			}else{
				slideButton.transform.position = new Vector3(slideButton.transform.position.x,mousePosition.y,
				                                             slideButton.transform.position.z);
			}
			// Clamping before computing the value keeps the reported offset within −1 to 1.
			CheckMargin();
			CheckSlideValue();

				// Disarming here limits each knob press to one jump, whatever touch events follow.
				slidePressed = false;
		}

	}
	
	void CheckSlideValue()
	{
		if(!isVertical){	
			// leftSide + 1 equals defaultPosition, so the value is the knob's offset from its
			// start. Example: start x 3 and knob x 3.4 give 3.4 − 2 − 1 = 0.4.
			distanceSliderMargin = slideButton.transform.position.x - leftSide - 1;		
		}else{
			distanceSliderMargin = slideButton.transform.position.y - leftSide - 1;
		}
		valueSlide = distanceSliderMargin;

		TriggerSliderWasMovedEvent(valueSlide);
		Debug.Log(valueSlide);
	}
}
