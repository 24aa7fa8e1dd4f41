/*
 * A notice popup with no content logic of its own; clicking the enter button closes it after the
 * base click handling.
 */
using UnityEngine;

/// <summary>
/// Coin not enough popup.
/// </summary>
public class CoinNotEnoughPopup : GenericPopup {
	
	public override void Start () 
	{
		base.Start();
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.Confirm_EnterButton.ToString()){
			ClosePopup();
		}
	}
}
