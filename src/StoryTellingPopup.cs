/*
 * Story screen. Start saves the music volume, starts InitalizeText and, in a "Level" popup,
 * removes RateButton when neveShowRate is saved. The coroutine chooses the story and voice-over:
 * by pack after a one-second wait, or the game-complete story once gameDone. It plays the
 * voice-over only for CN, prints with a frame-based or basic typewriter, then lowers the music.
 * Closing destroys the voice-over, loads the next scene if the game is done, and ClosePopup
 * restores the volume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StoryTellingPopup : GenericPopup
{
	TextMesh storyText;
	CurrentLevelProperties currentLevelPropetries;
	List<string>textList;


	SpecialSounds specialSound;

	SoundNames voiceOver;

	private float musicVolume;
	public override void Start()
	{
		base.Start();

		// Captured before the coroutine lowers it, so ClosePopup can restore the pre-story value.
		musicVolume = Singleton<GameManager>.Instance.GetSoundManager().GetMusicVolume ();
        StartCoroutine(InitalizeText());
        

        //Checks if the player is inside any level and disable the rate button if he has alredy rated our game
        if (gameObject.name.Contains("Level") == true && Singleton<GameManager>.Instance.GetGameStatus().savedProperties.neveShowRate == true)
        {
            Destroy(GameObject.Find("RateButton"));
        }
	}

	IEnumerator InitalizeText()
	{
		storyText = GameObject.Find("StoryPopupText").GetComponent<TextMesh>();

		// Retried once per frame, logging each miss, until a TextMesh is found.
		while (storyText == null)
		{
			storyText = GameObject.Find("StoryPopupText").GetComponent<TextMesh>();
			Debug.LogError("STORY Not Found");
			yield return null;
		}

		if (Singleton<GameManager>.Instance.GetGameStatus().gameDone == false)
		{
			yield return new WaitForSeconds(1);
			// The story follows the pack of the last playable level, not the level being played.
			currentLevelPropetries = Singleton<GameManager>.Instance.GetGameStatus().DetermineLastPlayableLevel();

			// Packs 0 to 4 map to stories 1 to 5; any other pack leaves textList null and
			// voiceOver at the enum's zero value on the first run.
			if (currentLevelPropetries.currentPack == 0)
			{
				textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.pack1StoryPopup_id.ToString(), storyText);
				voiceOver = SoundNames.VO_Story1;
			}
			if (currentLevelPropetries.currentPack == 1)
			{
				textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.pack2StoryPopup_id.ToString(), storyText);
				voiceOver = SoundNames.VO_Story2;
			}
			if (currentLevelPropetries.currentPack == 2)
			{
				textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.pack3StoryPopup_id.ToString(), storyText);
				voiceOver = SoundNames.VO_Story3;
			}
			if (currentLevelPropetries.currentPack == 3)
			{
				textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.pack4StoryPopup_id.ToString(), storyText);
				voiceOver = SoundNames.VO_Story4;
			}
			if (currentLevelPropetries.currentPack == 4)
			{
				textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.pack5StoryPopup_id.ToString(), storyText);
				voiceOver = SoundNames.VO_Story5;
			}
		}
		else
		{
			textList = Singleton<GameManager>.Instance.GetTextmanager().GetTextToMatchColliderTypeWriter(TextIds.gameCompleteStoryPopup_id.ToString(), storyText);
			voiceOver = SoundNames.VO_Story6;
		}
		

		if (TextManager.currentLanguage == SuportedLanguages.CN)
		{

			// Kept in a field so the close button can destroy its AudioSource; in other languages
			// specialSound stays null.
			specialSound = new SpecialSounds(voiceOver, null);
			Singleton<GameManager>.Instance.GetSoundManager().AddSpecialSound(specialSound, false);
		}


		

		if (gameObject.name.Contains("Level"))
		{
			// A name containing "Level" selects the frame-based printer, which must then be on the
			// StoryPopupText object.
			storyText.gameObject.GetComponent<RetroPrinterScriptBasicUsingFrames>().StartWriteText(textList);
		}
		else
		{
			storyText.gameObject.GetComponent<RetroPrinterScriptBasic>().StartWriteText(textList);
		}

		// Music is lowered to a third of its volume while the story shows. The music volume
		// stored at Start is put back in ClosePopup.
		Singleton<GameManager>.Instance.GetSoundManager().SetMusicVolume(musicVolume / 3);
	}

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);

		if (button.name == AllButtons.CloseButton_StoryPopup.ToString())
		{
			if (specialSound != null)
			{
				Destroy(specialSound.audioSource);
			}
			// Once the game is done, the next scene is loaded and the popup disabled before it
			// closes.
			if (Singleton<GameManager>.Instance.GetGameStatus().gameDone == true)
			{
				Singleton<LevelController>.Instance.LoadNextGameScene();
				    DisablePopup();
			}
			ClosePopup(null);
            
        }
    }

	public override void ClosePopup (Action onPopupClose = null)
	{
		Singleton<GameManager>.Instance.GetSoundManager().SetMusicVolume(musicVolume);
		base.ClosePopup (onPopupClose);
	}
}
