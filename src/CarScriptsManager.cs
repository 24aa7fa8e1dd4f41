/*
 * Gives the car one behaviour component per transform form and switches which one is enabled.
 * Start runs a coroutine that adds the four components, leaves the Truck slot active and reports
 * it to the LevelController. It then waits frame by frame for the transform controller and the two
 * targeting child objects. ChangeScript is subscribed to the reverse-animation-complete event only
 * after both children are found, so it never runs with null targets.
 */
using UnityEngine;
using System.Collections;

public class CarScriptsManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by the CarTransforms values, so those casts must stay within 0 to 3.
	/// </summary>
	private GenericCar[] carScripts = new GenericCar[4];
	private TransformController transformController;
	private int oldScript;

	protected Transform findTargetGun;
	protected Transform findTargetDrill;

	void Start()
	{
		StartCoroutine(InitializeCarScriptsManager());
	}

	IEnumerator InitializeCarScriptsManager()
	{
		carScripts[(int)CarTransforms.Truck] = gameObject.AddComponent<Truck>();
		carScripts[(int)CarTransforms.Drill] = gameObject.AddComponent<Drill>();
		carScripts[(int)CarTransforms.Gun] = gameObject.AddComponent<FireTruck>();
		carScripts[(int)CarTransforms.Helicopter] = gameObject.AddComponent<Chopper>();

        // The loop starts at 1 and leaves index 0 enabled, which matches the Truck slot chosen
        // below only while Truck casts to 0.
        for(int i = 1; i < carScripts.Length; i++)
		{
			carScripts[i].enabled = false;
		}

		oldScript = (int)CarTransforms.Truck;

		Singleton<LevelController>.Instance.SetCurrentCar(carScripts[oldScript]);
		transformController = Singleton<LevelController>.Instance.GetTransformController();
		while (transformController == null)
		{
			transformController = Singleton<LevelController>.Instance.GetTransformController();
			yield return null;
		}

		findTargetGun = this.transform.FindChild ("FindTargetGun");
		// Retries every frame and logs an error on each miss, so a missing child keeps logging
		// until it appears.
		while (findTargetGun == null) {
			findTargetGun = this.transform.FindChild ("FindTargetGun");
			Debug.LogError ("findTargetGun Not Found");
			yield return null;
		}

		findTargetDrill = this.transform.FindChild ("FindTargetDrill");
		while (findTargetDrill == null) {
			findTargetDrill = this.transform.FindChild ("FindTargetDrill");
			Debug.LogError ("findTargetDrill Not Found");
			yield return null;
		}

        findTargetDrill.gameObject.SetActive(false);
        findTargetGun.gameObject.SetActive(false);

        TransformController.onCarAnimationReverseComplete += ChangeScript;
	}

	void OnDestroy()
	{
        TransformController.onCarAnimationReverseComplete -= ChangeScript;
	}

	void ChangeScript(int currentTransform, int oldTransform)
	{
		// Disabling comes before enabling, so when the new form equals the old one (for example 2
		// and 2) the script ends up enabled.
		carScripts[oldScript].enabled = false;
		carScripts[currentTransform].enabled = true;
		oldScript = currentTransform;
		Singleton<LevelController>.Instance.TriggerCarScriptChangedEvent(carScripts[currentTransform]);
		carScripts[currentTransform].SetDamagePoint ();
        // Once the car is dead the wheel and animation setup is skipped, but the script switch,
        // the event and the damage point still happen.
        if (!LevelController.carDead) {
            carScripts[currentTransform].SetWheelsParent();
            carScripts[currentTransform].SetWheelsDrill();
            carScripts[currentTransform].ChangeAnimation ();
        }

        // Only Drill shows the drill finder and only Gun shows the gun finder; Truck and
        // Helicopter hide both.
        if (currentTransform == (int)CarTransforms.Drill) {
			findTargetDrill.gameObject.SetActive(true);
			findTargetGun.gameObject.SetActive(false);
		}
		if (currentTransform == (int)CarTransforms.Gun) {
			findTargetDrill.gameObject.SetActive(false);
			findTargetGun.gameObject.SetActive(true);
		}
		if (currentTransform == (int)CarTransforms.Helicopter || currentTransform == (int)CarTransforms.Truck) {
			findTargetDrill.gameObject.SetActive(false);
			findTargetGun.gameObject.SetActive(false);
		}
    }
}
