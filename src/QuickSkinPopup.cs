/*
 * Confirm dialog for a quick skin purchase shown over an Upgrades2Controller. Start asks the text
 * manager for line lists fitted to each TextMesh. EnablePopup hands those lists to each mesh's
 * RetroPrinterScriptBasic, so it relies on Start having filled them. Cancel returns the parent's
 * view, and OnPurchased calls ChangeSkins on it.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickSkinPopup : GenericPopup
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
        // GetTextToMatchColliderTypeWriter takes a text id and the target TextMesh, and its
        // returned list is what the typewriter later prints on that mesh.
        titleList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.quicks_title.ToString(), title);
        desc1List = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.quicks_desc1.ToString(), desc1Info);
        desc2List = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.quicks_desc2.ToString(), desc2Info);
        // The cancel label uses TextIds.no_id; enterText gets no list and is not printed.
        cancelList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.no_id.ToString(), cancelText);
    }


	public override void EnablePopup ()
	{
		base.EnablePopup ();

		// Each TextMesh needs a RetroPrinterScriptBasic on its own GameObject.
		title.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(titleList);
		desc1Info.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(desc1List);
		desc2Info.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(desc2List);
		cancelText.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(cancelList);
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
			parent.GetComponent<Upgrades2Controller>().ReturnView();
		}
    }
		
	public void OnPurchased(string paycode)
	{
		ClosePopup(null);
		// Closes first, then tells the parent's controller to switch skins.
		parent.GetComponent<Upgrades2Controller>().ChangeSkins();
	}

}
