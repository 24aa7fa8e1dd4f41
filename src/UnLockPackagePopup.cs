using UnityEngine;
using System.Collections.Generic;

public class UnLockPackagePopup : GenericPopup {
	
	#region Members
	public TextMesh title;				//标题
	public TextMesh desc1Info;			//描述1
	public TextMesh desc2Info;			//描述2
	public TextMesh enterText;			//确定按键
	public TextMesh cancelText;			//取消按键
	private List<string> titleList;
	private List<string> desc1List;
	private List<string> desc2List;
	private List<string> enterList;
	private List<string> cancelList;
	#endregion
	
	#region Methods
	public override void Start() {
		base.Start();
		titleList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.unlockp_title.ToString(), title);
		desc1List = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.unlockp_desc1.ToString(), desc1Info);
		desc2List = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.unlockp_desc2.ToString(), desc2Info);
		cancelList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.no_id.ToString(),cancelText);
	}

	public override void EnablePopup()
    {
        base.EnablePopup();
        title.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(titleList);
		desc1Info.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(desc1List);
		desc2Info.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(desc2List);
		cancelText.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(cancelList);
    }
	
	public override void PerformClickActions(GameObject button) {
		base.PerformClickActions(button);
		if(button.name == AllButtons.UnLock_EnterButton.ToString()) {
			#if UNITY_ANDROID
			switch(AndroidUnityInterface.channelIndex)
			{
			case "500010":
				AndroidUnityInterface.Solution_8(parent.name);
				break;
			case "500002":
				AndroidUnityInterface.Solution_8(parent.name);
				break;
			case "44920":
				AndroidUnityInterface.Solution_40(parent.name);
				break;
			default:
				GameObject.Find("SDKUnity").SendMessage("OnPurchased",null,SendMessageOptions.DontRequireReceiver);
				break;
			}	

			#endif
		} else if(button.name == AllButtons.UnLock_CancelButton.ToString()) {
			ClosePopup(null);
			parent.GetComponent<SelectLevelController>().ReturnView();
		}
	}
	
	public void OnPurchased(string paycode) {
		ClosePopup(null);
		parent.GetComponent<SelectLevelController>().UnLockSelf();
	}
	#endregion
}
