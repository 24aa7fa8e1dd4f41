/*
 * Shows the about text taken from PurchaseManager.aboutus, and closes when the cancel button is
 * clicked, after the base click handling has run.
 */
using UnityEngine;

/// <summary>
/// About us popup.
/// </summary>
public class AboutusPopup : GenericPopup {
	
	public TextMesh aboutus;
	
	public override void Start () 
	{
		aboutus.text = PurchaseManager.aboutus;
		base.Start();
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.Confirm_CancelButton.ToString()){
			ClosePopup();
		}
	}
	
}
