/*
 * Text popup for a level: Start runs a coroutine that finds PopupText, gets the popup_id text
 * fitted to it and prints it with RetroPrinterScriptBasic; the close button closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryTellingPopupLevel : GenericPopup
{
	TextMesh storyText;
	List<string>textList;
	public override void Start()
	{
		base.Start();

		StartCoroutine(InitalizeText());
	}

	IEnumerator InitalizeText()
	{
        storyText = GameObject.Find("PopupText").GetComponent<TextMesh>();

		// Retried once per frame, logging each miss, until a TextMesh is found.
		while (storyText == null)
		{
			storyText = GameObject.Find("PopupText").GetComponent<TextMesh>();
			Debug.LogError("STORY Not Found");
			yield return null;
		}

        textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.popup_id.ToString(), storyText);


		storyText.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(textList);
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		// Logs every clicked button name.
		print(button.name);

		if (button.name == AllButtons.CloseButton_StoryPopup.ToString())
		{
			ClosePopup(null);
        }
    }
}
