/*
 * Moves a button vertically inside a two-unit band around its starting height while it is held,
 * and stores its place in that band as a 0–1 fraction in valueSlide. Start fixes the band and then
 * starts a coroutine that waits for the input manager, picks a camera and subscribes handlers for
 * press, release and touch. A press on slideButton arms dragging, and any button-up disarms it.
 * While armed, each touch eases the button upward, clamps it to the band and recomputes the
 * fraction.
 */
using UnityEngine;
using System.Collections;

public class ChangePageOnDrag : MonoBehaviour {

	protected IInput inputManager;
	public GameObject slideButton;
	internal float valueSlide;

	bool slidePressed;
	float distanceMargins;
	float distanceSliderMargin;
	float leftSide;
	float rightSide;


	public bool isPopUp;
	private Camera activeCamera;

	public float smoothTime =  0.3f; //value of between 0.1f-0.7f

	Transform thisTransform;
	Vector2 velocity;


	void Start () {
		// The band is start y − 1 to start y + 1 in world space, so its width is always 2. For
		// example, a start y of 0.5 gives a band from −0.5 to 1.5.
		leftSide = slideButton.transform.position.y - 1f;
		rightSide = slideButton.transform.position.y + 1f;
		StartCoroutine ("InitializeSlider");

	}
	
	System.Collections.IEnumerator InitializeSlider(){
		Debug.Log ("initialize");
		inputManager = Singleton<GameManager>.Instance.GetInputManager();
		
		// GetInputManager can return null at first, so it is polled once per frame and handlers
		// are subscribed only after it yields a value.
		while(inputManager == null){
			inputManager = Singleton<GameManager>.Instance.GetInputManager();
			yield return null;
		}
		if(isPopUp){
			activeCamera = CameraManagerGlobal.popupCamera;
		}else{
			activeCamera = CameraManagerGlobal.guiCamera;
			print("activeCamera" + activeCamera);
		}
		
		// This is the first subscription, because OnEnable runs before Start and at that point
		// finds inputManager still null.
		inputManager.onButtonPressed += new ButtonPressed(PerformClickActions);
		inputManager.onButtonUp  += new ButtonUp(ReleaseSlider);
		inputManager.onScreenTouch +=  new ScreenTouch(MoveSliderTouch);
		print ("intru aici dupa ce imi activez camera");
	}

	void OnEnable(){
		if(inputManager != null){
			inputManager.onButtonPressed += new ButtonPressed(PerformClickActions);
			inputManager.onButtonUp  += new ButtonUp(ReleaseSlider);
			inputManager.onScreenTouch +=  new ScreenTouch(MoveSliderTouch);
		}
	}

	void OnDisable(){
		if(inputManager != null){
			inputManager.onButtonPressed -= new ButtonPressed(PerformClickActions);
			inputManager.onScreenTouch -=  new ScreenTouch(MoveSliderTouch);
			inputManager.onButtonUp -= new ButtonUp(ReleaseSlider);
		}
	}

	void TransformPosition(float x,float y,float z){
		slideButton.transform.position = new Vector3(x,y,z);
		CheckMargin();
		CheckSlideValue();
	}

	void PerformClickActions(GameObject button)
	{
		print ("facccc ceva sau nu fac nimic?");
		if(button == slideButton)
		{
			slidePressed = true;
		}
	}

	void ReleaseSlider(GameObject button)
	{
		slidePressed = false;
	}

	void CheckMargin()
	{
		print ("slideButton.transform.position.y" + slideButton.transform.position.y);
		if(slideButton.transform.position.y > rightSide)
		{
			print("intru in rightSide");

			slideButton.transform.position = new Vector3(slideButton.transform.position.x,rightSide,
			                                             slideButton.transform.position.z);						    
		}
		if(slideButton.transform.position.y < leftSide){
			print("intru in leftside");

			slideButton.transform.position = new Vector3(slideButton.transform.position.x,leftSide,
			                                             slideButton.transform.position.z);
		}
	}


	void MoveSliderTouch(Vector2 position)
	{
		if(slidePressed)
		{
			Vector3 targetPosition  = slideButton.transform.position;
			// The touch position is not used: SmoothDamp always aims 10 units above the current y,
			// so each touch nudges the button upward by an amount set by smoothTime and the frame
			// time. velocity.y carries over between calls, and CheckMargin then caps the result at
			// rightSide.
			targetPosition.y =  Mathf.SmoothDamp( slideButton.transform.position.y , slideButton.transform.position.y + 10 , ref velocity.y , smoothTime );						
			TransformPosition(targetPosition.x,targetPosition.y,targetPosition.z);
		}
	}
	
	void CheckSlideValue()
	{
		distanceMargins = rightSide - leftSide;
		distanceSliderMargin = slideButton.transform.position.y - leftSide;
		// Example: with a band of −0.5 to 1.5 and the button at 1.0, the value is (1.0 + 0.5) / 2
		// = 0.75. Because CheckMargin runs first, the value stays within 0 to 1.
		valueSlide = distanceSliderMargin / distanceMargins;
	}

	
}
