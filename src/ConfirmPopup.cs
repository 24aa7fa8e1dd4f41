/*
 * A popup with a title and three content text fields that it never fills itself. Its enter button
 * does nothing here.
 */
using UnityEngine;

/// <summary>
/// Confirm popup.
/// </summary>
public class ConfirmPopup : GenericPopup {

	public TextMesh ContentText1;
	public TextMesh ContentText2;
	public TextMesh ContentText3;
	public TextMesh TitleText;
	
	public override void Start () 
	{
		base.Start();
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.Confirm_EnterButton.ToString()){
		}

	}
	
	/// <summary>
	/// The paycode is ignored; the popup closes first and then the game status is saved.
	/// </summary>
	public void OnPurchased(string paycode)
	{
		ClosePopup();
        GameManager.Instance.GetGameStatus().SaveGameStatus();
	}
}
