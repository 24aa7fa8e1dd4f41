/*
 * Drives the truck form of a wheeled car. Start runs the base setup, then a coroutine waits for
 * the game status and reads upgrade slot 0 to pick acceleration and top RPM from two ten-entry
 * tables. It then registers a muted engine sound and runs SetDamagePoint. SetDamagePoint activates
 * the "Normal" damage targets and body colliders and sets truckInitialized, which gates the dust
 * toggling in OnEnable and OnDisable. Each Move call then scales the engine sound's volume and
 * pitch by the ratio of RPM to max RPM.
 */
using UnityEngine;
using System.Collections;

public class Truck : WheelCar {
	float[] accelerationArray;
	float[] maxRPMArray;
	Transform rayCastDamageDestination1;	
	IntitializeWheels initializeWheels;
	Transform collidersForCar;
	ITweenAnimation tween;
	bool truckInitialized;
	/// <summary>
	/// Engine loop sound used by InitializeTruck, SetWheelsParent and Move. OnDisable destroys its
	/// audio source, after which Move's null check skips the sound updates.
	/// </summary>
	SpecialSounds truckEngine = new SpecialSounds(SoundNames.Truck_EngineTruck, null);

	public override void Start () {
		base.Start ();
		StartCoroutine (InitializeTruck ()); 
	}
	/// <summary>
	/// Polls once per frame, logging an error each time, until the GameManager returns a status;
	/// nothing below runs before that.
	/// </summary>
	IEnumerator InitializeTruck () {
		gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
		while (gameStatus == null) {
			Debug.LogError ("gameStatus Not Found");
			gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
			yield return null;
		}
		carUpgrade = gameStatus.GetCarUpgrade (0);
		
		// Steps by 6.875 from 50; the max RPM table below steps by 7 from 300.
		accelerationArray = new float[10] {50f,   56.875f,   63.75f,   70.625f,   77.5f,   84.375f,   91.25f,   98.125f,   105f,    111.875f };

		maxRPMArray       = new float[10] {300f,     307f,     314f,     321f,     328f,     335f,    342f,     349f,    356f ,     363f};
		
		// Upgrade 1 picks acceleration by color and keeps base RPM. Upgrade 2 fixes acceleration
		// at index 3 (70.625) and picks max RPM by color. Any other upgrade keeps index 0 for both
		// (50 and 300). Example: upgrade 2 with color 6 gives 70.625 and 342. Color must be 0 to 9
		// to stay inside the tables.
		int accelerationIndex = 0;
		int rpmIndex = 0;

		if (carUpgrade.currentUpgrade == 1) {
			accelerationIndex = carUpgrade.currentColor;
		}

		if (carUpgrade.currentUpgrade == 2) {
			accelerationIndex = 3;
			rpmIndex = carUpgrade.currentColor;
		}

		
		engine = new WheelCarProperties (accelerationArray [accelerationIndex], 100f, maxRPMArray [rpmIndex]);

		// Volume starts at zero so the engine stays silent until Move sets it from RPM.
		Singleton<GameManager>.Instance.GetSoundManager().AddSpecialSound (truckEngine , true);
		truckEngine.audioSource.volume = 0;
		// Runs only after the engine exists, and is what marks the truck initialized.
		SetDamagePoint ();
	}

	public override void SetDamagePoint(){
		base.SetDamagePoint();

		// Both RayCastDamageDestination and BodyCollider must exist as direct children. Among
		// their children, only names containing "Normal" stay active.
		rayCastDamageDestination1 = transform.FindChild("RayCastDamageDestination");
		for (int i = 0 ; i  <  rayCastDamageDestination1.childCount ; i ++){
			if(rayCastDamageDestination1.GetChild(i).name.Contains("Normal")){						
				rayCastDamageDestination1.GetChild(i).transform.gameObject.SetActive(true);
			} else {
				rayCastDamageDestination1.GetChild(i).transform.gameObject.SetActive(false);
			}		  
		}	

		collidersForCar = transform.FindChild ("BodyCollider");
		
		for (int i = 0 ; i < collidersForCar.childCount ; i ++){
			if(collidersForCar.GetChild(i).name.Contains("Normal")){						
				collidersForCar.GetChild(i).transform.gameObject.SetActive(true);
			} else {
				collidersForCar.GetChild(i).transform.gameObject.SetActive(false);
			}		  
		}

		
		// Uses the centerOfMass marker's local position as the rigidbody's center of mass.
		carRigidbody.centerOfMass = centerOfMass.localPosition;
		truckInitialized = true;
	}

	public override void SetWheelsParent(){
		base.SetWheelsParent ();
		
		// Reparents all four wheel transforms under wheelsParent. Reparenting keeps world scale,
		// so resetting local scale to one makes them take wheelsParent's scale instead.
		initializeWheels = GetComponent<IntitializeWheels>();
		initializeWheels.wheelsFL.parent = initializeWheels.wheelsParent;
		initializeWheels.wheelsFR.parent = initializeWheels.wheelsParent;
		initializeWheels.wheelsRL.parent = initializeWheels.wheelsParent;
		initializeWheels.wheelsRR.parent = initializeWheels.wheelsParent;
		
		initializeWheels.wheelsFL.localScale = new Vector3 (1f, 1f, 1f);
		initializeWheels.wheelsFR.localScale = new Vector3 (1f, 1f, 1f);
		initializeWheels.wheelsRL.localScale = new Vector3 (1f, 1f, 1f);
		initializeWheels.wheelsRR.localScale = new Vector3 (1f, 1f, 1f);
		
		// With upgrade 2 in slot 0, children whose names contain "Heli" under each wheel group are
		// hidden.
		gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
		carUpgrade = gameStatus.GetCarUpgrade (0);

		if (carUpgrade.currentUpgrade == 2) {
			for (int x = 0; x < initializeWheels.wheelsParent.childCount; x++) {
				for (int i = 0; i < initializeWheels.wheelsParent.GetChild(x).childCount; i++) {
					if (initializeWheels.wheelsParent.GetChild (x).GetChild (i).name.Contains ("Heli")) {
						initializeWheels.wheelsParent.GetChild (x).GetChild (i).gameObject.SetActive (false);
					} 
				}
			}
		}

		Singleton<GameManager>.Instance.GetSoundManager().AddSpecialSound (truckEngine , true );
	}
	
	public override void SetWheelsDrill() {
		base.SetWheelsDrill ();
		
		initializeWheels = GetComponent<IntitializeWheels>();
		
		
		// Starts one linear MoveTo tween per wheel collider toward GenericCar's stored wheel
		// positions at SpeedForTweenRoti, passing TweenDone and this object with each tween.
		tween = Singleton<GameManager>.Instance.GetTweenAnimationManager ();  
		
		tween.MakeTween (MoveTween.MoveTo,initializeWheels.wheelsFLCollider.gameObject, GenericCar.wheelFLPos.x, GenericCar.wheelFLPos.y, GenericCar.wheelFLPos.z,   GenericCar.SpeedForTweenRoti,  iTween.EaseType.linear, true, "TweenDone",this.gameObject, 0f,string.Empty);
		tween.MakeTween (MoveTween.MoveTo,initializeWheels.wheelsFRCollider.gameObject, GenericCar.wheelFRPos.x, GenericCar.wheelFRPos.y, GenericCar.wheelFRPos.z,   GenericCar.SpeedForTweenRoti,  iTween.EaseType.linear, true, "TweenDone",this.gameObject, 0f,string.Empty);
		tween.MakeTween (MoveTween.MoveTo,initializeWheels.wheelsRLCollider.gameObject, GenericCar.wheelRLPos.x, GenericCar.wheelRLPos.y, GenericCar.wheelRLPos.z,   GenericCar.SpeedForTweenRoti,  iTween.EaseType.linear, true, "TweenDone",this.gameObject, 0f,string.Empty);
		tween.MakeTween (MoveTween.MoveTo,initializeWheels.wheelsRRCollider.gameObject, GenericCar.wheelRRPos.x, GenericCar.wheelRRPos.y, GenericCar.wheelRRPos.z,   GenericCar.SpeedForTweenRoti,  iTween.EaseType.linear, true, "TweenDone",this.gameObject, 0f,string.Empty);
	}

	void OnDisable () {
		// Dust systems are touched only once SetDamagePoint has run; the audio source is destroyed
		// either way.
		if (truckInitialized) {
			if (wheelFL.dustParticleSystem != null) {
				wheelFL.dustParticleSystem.gameObject.SetActive (false);
			}
			if (wheelFR.dustParticleSystem != null) {
				wheelFR.dustParticleSystem.gameObject.SetActive (false);
			}
			if (wheelRL.dustParticleSystem != null) {
				wheelRL.dustParticleSystem.gameObject.SetActive (false);
			}
			if (wheelRR.dustParticleSystem != null) {
				wheelRR.dustParticleSystem.gameObject.SetActive (false);
			}
		}
		Destroy (truckEngine.audioSource);
	}
	void OnEnable () {
		if (truckInitialized) {
			if (wheelFL.dustParticleSystem != null) {
				wheelFL.dustParticleSystem.gameObject.SetActive (true);
			}
			if (wheelFR.dustParticleSystem != null) {
				wheelFR.dustParticleSystem.gameObject.SetActive (true);
			}
			if (wheelRL.dustParticleSystem != null) {
				wheelRL.dustParticleSystem.gameObject.SetActive (true);
			}
			if (wheelRR.dustParticleSystem != null) {
				wheelRR.dustParticleSystem.gameObject.SetActive (true);
			}
		}
	}
	
	public override void Move (UserInput _inputReader){
		base.Move (_inputReader);

		if(truckEngine.audioSource != null && GetComponent<Rigidbody>().isKinematic == false){
			float fxVol = Singleton<GameManager>.Instance.GetSoundManager ().GetFxVolume ();
			if(fxVol > 0){
				// At max RPM this adds 0.1 to the FX volume and raises pitch from 0.8 to 1.2; Abs
				// makes negative RPM behave the same. Example: FX volume 0.5, RPM 150 and max RPM
				// 300 give volume 0.55 and pitch 1.0. This is skipped when FX volume is zero or
				// the rigidbody is kinematic.
				truckEngine.audioSource.volume =  fxVol + Mathf.Abs(0.1f / engine.maxRPM * engine.RPM) ;
				truckEngine.audioSource.pitch = 0.8f+ Mathf.Abs(0.4f / engine.maxRPM * engine.RPM);
			}

		}
		
	}
}
