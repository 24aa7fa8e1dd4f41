/*
 * Confirm dialog for a quick level purchase shown over an Upgrades2Controller. Cancel closes it
 * and asks that controller to return to its view. OnPurchased closes it and calls ChangeSelf on
 * the same controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickLevelPopup : GenericPopup
{
    

	public TextMesh title;
	public TextMesh desc1Info;
	public TextMesh desc2Info;
	public TextMesh enterText;
	public TextMesh cancelText;



	List<string> titleList;
	List<string> desc1List;
	List<string> desc2List;
	List<string> enterList;
	List<string> cancelList;

    public override void Start()
    {
        base.Start();
        
      
    }


	public override void EnablePopup ()
	{
		base.EnablePopup ();
       
    }
    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);
		if (button.name == AllButtons.Quick_EnterButton.ToString())
		{
		}
		else if (button.name == AllButtons.Quick_CancelButton.ToString())
		{
            ClosePopup(null);
            // Parent must carry an Upgrades2Controller; otherwise GetComponent returns null and
            // the call throws.
            parent.GetComponent<Upgrades2Controller>().ReturnView();
           
        }

    }

	public void OnPurchased(string paycode)
	{
		ClosePopup(null);
		// ClosePopup runs before the parent's controller is changed.
		parent.GetComponent<Upgrades2Controller>().ChangeSelf();
	}

}
