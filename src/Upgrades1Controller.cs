/*
 * Drives the car preview and upgrades menu. Start attaches the view, starts music, shows the cover
 * for the current car and refreshes the gift and VIP buttons; ReturnView repeats those refreshes
 * when the view comes back. Choosing a car, by button or by stepping, updates the shared static
 * MenuCarTransformManager.currentTransform, starts the transform, syncs the covers and navigation
 * bar, and subscribes EnableClick so view clicks return once the car animation completes.
 * TruckUpgradesCheck only parses the upgrade and colour indices from button names and logs them.
 */
using UnityEngine;
using System;


public class Upgrades1Controller : GenericMenuInterfaceController
{
    public UIGrid grid1, grid2; 

	internal int currentCar;
	internal int currentUpgrade;
	internal int currentColour;
	GameObject upgradesPrefab;

	ITweenAnimation tween;
	bool firstAnimation;
	UpgradesPrefabManager upgradesPrefabManager;
	public GameObject[] coverGo;

    public GameObject[] gifts;
    public GameObject vipreward;

	public Upgrades1Controller ()
	{
		
	}

	public override void Start ()
	{
		base.Start ();
		gameObject.AddComponent<Upgrades1View>();
		Singleton<GameManager>.Instance.GetSoundManager().AddLoopSound(SoundNames.U1_Music,true,true);
		ActivateCover();
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().ChangeInterfaceName(TextIds.nameCarPreview_id,false);
        Singleton<GameManager>.Instance.GetSoundManager().AddLoopSound(SoundNames.TS_Music, true, true);
	    RefreshGiftButtons();
	    RefreshVip();
    }

    /// <summary>
    /// Hides each gift button whose purchase flag is saved, then repositions both grids so the
    /// remaining buttons close the gaps.
    /// </summary>
    public void RefreshGiftButtons()
    {
        if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.buyGift1)
        {
            gifts[0].SetActive(false);
            
        }

        if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.buyGift2)
        {
            gifts[1].SetActive(false);
            
        }

        grid1.Reposition();
        grid2.Reposition();
    }

    public void RefreshVip()
    {
        if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.isVIP)
        {
            if (!PlayerPrefs.HasKey("reward"))
            {
                PlayerPrefs.SetInt("reward", 0);

            }

            // Shown only when the stored day-of-month differs from today's; e.g. a stored 0 from
            // the first run against day 15 shows it.
            vipreward.SetActive(PlayerPrefs.GetInt("reward") != DateTime.Now.Day);

        }
        else
            vipreward.SetActive(false);
    }
    

	/// <summary>
	/// Only the cover at the current transform index stays active; all others are hidden.
	/// </summary>
	void ActivateCover ()
	{
		for (int i = 0; i < coverGo.Length; i++) {
			if(i!=MenuCarTransformManager.currentTransform)
			{
				coverGo[i].SetActive(false);
			}else
			{
				coverGo[i].SetActive(true);
			}
		}
	}


	public void MakeToMovePrefabUp (float y)
	{
	
	}


	public void MakeToMovePrefabDown (float y)
	{
		
	}


	public void TruckButtonClicked (string name)
	{
		if (!this.firstAnimation) {
			this.MakeToMovePrefabDown (100f);
			this.firstAnimation = true;
		} else {
			this.MakeToMovePrefabUp (110f);
		}
		// Button names carry the car index after '_', e.g. "Truck_2" gives currentCar 2.
		int.TryParse (name.Split (new char[] {
			'_'
		}) [1], out this.currentCar);
		if (this.currentCar == -1) {
			Debug.LogError ("Redenumeste butonul de currentCar");
		}
		MenuCarTransformManager.currentTransform = this.currentCar;
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform (MenuCarTransformManager.currentTransform, false);
		this.ActivateCover ();
		// EnableClick removes itself on its first callback, so each selection re-enables clicks
		// once, after its car animation ends.
		TransformController.onCarAnimationComplete += EnableClick;
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript> ().UpdateInterface (true);
	}


	public void TruckUpgradesCheck (string name, string parentName)
	{
		// The parent's name gives the upgrade index and the button's own name gives the colour
		// index, both taken from the part after '_'.
		int.TryParse (parentName.Split (new char[] {
			'_'
		}) [1], out this.currentUpgrade);
		if (this.currentUpgrade == -1) {
			Debug.LogError ("Redenumeste butonul de currentUpgrade");
		}
		int.TryParse (name.Split (new char[] {
			'_'
		}) [1], out this.currentColour);
		if (this.currentColour == -1) {
			Debug.LogError ("Redenumeste butonul de currentCoulur");
		}
		MonoBehaviour.print ("CurrentCar " + this.currentCar + " currentUpgrade  " + this.currentUpgrade + " currentColour " + this.currentColour);
	}


	private void MakeTransitionUp ()
	{
		this.MakeToMovePrefabDown (100f);
	}


	private void MakeTransitionDown ()
	{
		
	}


	public void ChangeTruck (int direction)
	{
		MenuCarTransformManager.currentTransform += direction;
		// Wraps over indices 0 to 3: from 3 with +1 it goes to 0, and from 0 with -1 it goes to 3.
		if (MenuCarTransformManager.currentTransform > 3) {
			MenuCarTransformManager.currentTransform = 0;
		}
		if (MenuCarTransformManager.currentTransform < 0) {
			MenuCarTransformManager.currentTransform = 3;
		}
		Singleton<MenuController>.Instance.menuCarTransformManager.StartTransform (MenuCarTransformManager.currentTransform, false);
		this.ActivateCover ();
		Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript> ().UpdateInterface (true);
		TransformController.onCarAnimationComplete += EnableClick;
	}


	private void EnableClick (int currentTransform)
	{
		TransformController.onCarAnimationComplete -= EnableClick;
		this.correspondingView.EnableGenericInterfaceClicks ();
	}


	public void ReturnView ()
	{
		this.correspondingView.EnableGenericInterfaceView ();
		this.correspondingView.gameObject.GetComponent<Animator> ().SetTrigger ("StartAnimation");
	    RefreshGiftButtons();
	    RefreshVip();
	}
}
