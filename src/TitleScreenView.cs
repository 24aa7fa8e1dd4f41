/*
 * Runs the title menu. When shown it plays the intro and logo animations, and it routes button
 * clicks to sounds, popups and menu loads. On Escape or Backspace it quits the Android activity. A
 * first-game popup appears once, either four seconds after Start or on the first Play press,
 * whichever comes first; the PlayerPrefs key "firstgame" and the isShowReward flag together keep
 * it from showing twice. Most actions disable this view before opening a popup or another menu.
 */
using UnityEngine;
using System.Collections;

public class TitleScreenView : GenericMenuInterfaceView
{
	/// <summary>
	/// Holds Time.time from the moment Start ran.
	/// </summary>
	public float startTime;
    /// <summary>
    /// Set by whichever path shows the first-game popup first, so the other path skips it for the
    /// rest of this view's life.
    /// </summary>
    private bool isShowReward = false;

    public override void Start()
    {
        startTime = Time.time;
		base.Start();
        StartCoroutine(DelayPopup());
    }

    IEnumerator DelayPopup()
    {
        yield return new WaitForSeconds(4);
        // GetInt returns 0 for a key that was never saved, so a fresh install shows the popup.
        // Writing 1 afterwards stops it on later runs.
        if (PlayerPrefs.GetInt("firstgame") == 0 && !isShowReward)
        {
            isShowReward = true;
            DisableGenericInterfaceView(true);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup (PopupNames.FirstGame_Popup.ToString(), this.gameObject);
            PlayerPrefs.SetInt("firstgame", 1);
        }
    }

	public override void PerformClickActions (GameObject button)
	{	
		base.PerformClickActions (button);

		// On a fresh install the first Play press shows the popup instead of moving on, and the
		// next press loads Upgrades1.
		if (button.name == AllButtons.PlayButton_TitleScreen.ToString())
		{
            if (PlayerPrefs.GetInt("firstgame") == 0 && !isShowReward)
            {
                isShowReward = true;
                DisableGenericInterfaceView(true);
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.FirstGame_Popup.ToString(), this.gameObject);
                PlayerPrefs.SetInt("firstgame", 1);
            }
            else
            {
                Singleton<GameManager>.Instance.GetSoundManager ().AddFxSound (SoundNames.Buttons_Small);
                menuController.LoadMenu (MenuInterfaces.Upgrades1, this.gameObject, 1, true);
                GameObject.Find ("Logo_Trucksform_2").GetComponent <Animator> ().SetTrigger ("ReverseLogo");
                DisableGenericInterfaceView (true);
            }
		}

        if (button.name == AllButtons.SettingsButton_TitleScreen.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(true);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Settings_Popup.ToString(), this.gameObject);
        }

        if (button.name == AllButtons.RewardButton_TitleScreen.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            GameObject.Find ("Logo_Trucksform_2").GetComponent <Animator> ().SetTrigger ("ReverseLogo");
            DisableGenericInterfaceView (true);
        }

        if (button.name == AllButtons.AboutUsButton_TitleScreen.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small);
            DisableGenericInterfaceView(true);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.AboutUs_Popup.ToString(), this.gameObject);
        }

        if (button.name == AllButtons.MoreGameButton_TitleScreen.ToString())
        {
            PurchaseManager.MoreGames();
        }
    }

    public override void EnableGenericInterfaceView()
    {
        base.EnableGenericInterfaceView();
        // GameManager.firstRun is static, so the intro animation plays only the first time this
        // view is enabled in a session. The logo and view animations play every time.
        if (!GameManager.firstRun)
        {
            GameManager.firstRun = true;
			menuController.StartAnimation (AnimTriggers.StartIntro);
        }
		GameObject.Find ("Logo_Trucksform_2").GetComponent <Animator> ().SetTrigger ("StartLogo");
        this.gameObject.GetComponent<Animator> ().SetTrigger ("StartAnimation");

    }
	public override void Update ()
	{
		base.Update ();
		// On Android the back key arrives as Escape. The using blocks dispose the Java references
		// after Quit is called on the current activity.
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Backspace)) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") ){
                jo.Call("Quit");
                }
            }			
		}
	}
}
