/*
 * A welcome popup whose enter button grants 500 coins, saves the game status so the grant is
 * stored, and then closes.
 */
using UnityEngine;

/// <summary>
/// First game popup.
/// </summary>
public class FirstGamePopup : GenericPopup {
	
	public override void Start () 
	{
		base.Start();
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.Confirm_EnterButton.ToString()){
			GameManager.Instance.GetGameStatus().ReceiveCoins(500);
            GameManager.Instance.GetGameStatus().SaveGameStatus();
			ClosePopup();
		}
	}
}
