/*
 * Turns the player's transform buttons into transform requests, at most one per animation.
 * Initialisation waits for the input and transform controllers and then listens for the transform
 * animation finishing. Each finish subscribes ChangeCar to the on-screen controls, and each
 * accepted key unsubscribes it again inside BeginTransform, so input is ignored between a request
 * and the next finish.
 */
using UnityEngine;
using System.Collections;

public class CarTransformManager : MonoBehaviour
{
	private IPlayerInput playerInputController;
	private TransformController transformController;
	/// <summary>
	/// Static, so it is shared by every instance and holds the last form requested through
	/// ChangeCar.
	/// </summary>
	public static int currentTransform;

	void Start()
	{
		StartCoroutine(InitializeCarTransformManager());
	}

	IEnumerator InitializeCarTransformManager()
	{
		playerInputController = Singleton<LevelController>.Instance.GetPlayerInputController ();
		while (playerInputController == null)
		{
			playerInputController = Singleton<LevelController>.Instance.GetPlayerInputController ();
			yield return null;
		}
		transformController = Singleton<LevelController>.Instance.GetTransformController ();
		while (transformController == null)
		{
			transformController = Singleton<LevelController>.Instance.GetTransformController ();
			yield return null;
		}
        TransformController.onCarAnimationComplete += AnimationComplete;
	}

	/// <summary>
	/// Each call adds one more handler, so Enable and Disable must alternate or ChangeCar would run
	/// more than once per click.
	/// </summary>
	public void EnableCarTransformManager()
	{
		playerInputController.onScreenControllClicked += ChangeCar;
	}

	public void DisableCarTransformManager()
	{
		playerInputController.onScreenControllClicked -= ChangeCar;
	}

	void OnDestroy()
	{
        TransformController.onCarAnimationComplete -= AnimationComplete;
        // Initialisation may not have found the input controller yet.
        if (playerInputController != null)
            DisableCarTransformManager();
	}

	void AnimationComplete (int currentTransform)
	{
		EnableCarTransformManager();
	}

	/// <summary>
	/// Keys other than the four transform keys do nothing and leave the subscription in place.
	/// </summary>
	private void ChangeCar(Keys key)
	{
		if (key == Keys.transformTruck)
		{
			BeginTransform((int)CarTransforms.Truck);
			// Set after BeginTransform has started the transform and dropped the input
			// subscription.
			currentTransform = (int)CarTransforms.Truck;
		}
		if (key == Keys.transformDrill)
		{
			BeginTransform((int)CarTransforms.Drill);
			currentTransform = (int)CarTransforms.Drill;
		}
		if (key == Keys.transformGun)
		{
			BeginTransform((int)CarTransforms.Gun);
			currentTransform = (int)CarTransforms.Gun;
		}
		if (key == Keys.Helicopter)
		{
			BeginTransform((int)CarTransforms.Helicopter);
			currentTransform = (int)CarTransforms.Helicopter;
		}
	}

	public void BeginTransform(int transformNumber)
	{
		transformController.StartNewTransform(transformNumber, false);
		DisableCarTransformManager();
	}
}
