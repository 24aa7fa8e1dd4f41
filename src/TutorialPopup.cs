/*
 * Tutorial popup: Start picks the heli tutorial text when the object name contains "Heli" and the
 * transform tutorial otherwise. EnablePopup prints it with the frame-based typewriter, and close
 * also resumes the level with its scale.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TutorialPopup : GenericPopup
{
	public TextMesh storyText;
	
	List<string>textList;
	
	public override void Start()
	{
		base.Start();

        // Contains is case-sensitive, so only names holding exactly "Heli" get the heli text.
        if (gameObject.name.Contains("Heli"))
        {
			textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.heliTutorial_id.ToString(), storyText);
        }
        else
        {
			textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.transformTutorial_id.ToString(), storyText);
        }
	}

	public override void EnablePopup ()
	{
		base.EnablePopup ();
	// Uses the textList built in Start, so Start must run before this print starts.
	storyText.gameObject.GetComponent<RetroPrinterScriptBasicUsingFrames>().StartWriteText(textList);
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);

		if (button.name == AllButtons.CloseButton_StoryPopup.ToString())
		{
			ClosePopup(null);
            // The level is resumed after ClosePopup has been called.
            Singleton<LevelController>.Instance.ResumeWithScale();
        }
    }
}
