/*
 * Asks whether to leave the game. The yes button calls Quit on the current Android activity. The
 * no button replays the menu intro animation and closes the popup.
 */
using UnityEngine;

/// <summary>
/// Exit confirmation popup.
/// </summary>
public class ExitConfirmationPopup : GenericPopup {

	public override void Start () 
	{
		base.Start();
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.YesButton_ConfirmationPopup.ToString()){
			// The using blocks release both Java references once the Quit call returns.
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("Quit");
				}
			}
		}
		
		if(button.name == AllButtons.NoButton_ConfirmationPopup.ToString()){
            MenuController.Instance.StartAnimation(AnimTriggers.StartIntro);
            ClosePopup();
		}
	}
}
