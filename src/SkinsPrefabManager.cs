/*
 * Runs the skins screen. Start collects 16 slots, split six, six and four across the skin1, skin2
 * and skin3 panels. For each slot it finds the holder, cover, selection marker and button collider
 * among children named by convention. InitializeSkinsPrefab and ChangeCurrentSkin mark the chosen
 * skin as selected, cover unavailable skins, pick a background and write the description text.
 * ChangeSkinPanel cycles which panel is visible. A skin id reaches its slot through the
 * SkinButton_<id> object's parent, whose name carries the slot index as its second
 * underscore-separated part.
 */
using UnityEngine;
using System;

public class SkinsPrefabManager : MonoBehaviour 
{
	/* GameObjects */

	private GameObject[] skinsButtonHolder = new GameObject[16];
	/// <summary>
	/// All four arrays are indexed by slot number 0 to 15, the number in each holder's
	/// Texture_&lt;i&gt;_ButtonHolder name.
	/// </summary>
	private Collider[] buttonColliders = new Collider[16];
	private GameObject[] covers = new GameObject[16];
	private GameObject[] selected = new GameObject[16];

	public Transform skin1;
	public Transform skin2;
	public Transform skin3;

	public TextMesh text1;
	public TextMesh text2;

	public GameObject skinBg1;
	public GameObject skinBg2;
		
	/// <summary>
	/// Always 0, 1 or 2, selecting which of skin1, skin2 and skin3 is active.
	/// </summary>
	private int currentPanel = 0;

	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < covers.Length; i++)
		{			
			// Slots 0 to 5 are looked up under skin1, 6 to 11 under skin2 and 12 to 15 under
			// skin3; for example, slot 8 is Texture_8_ButtonHolder under skin2.
			if (i <= 5)
			{
				skinsButtonHolder[i] = skin1.FindChild("Texture_" + i + "_ButtonHolder").gameObject;
			}
			else if (i > 5 && i <= 11)
			{
				skinsButtonHolder[i] = skin2.FindChild("Texture_" + i + "_ButtonHolder").gameObject;
			}
			else
			{
                skinsButtonHolder[i] = skin3.FindChild("Texture_" + i + "_ButtonHolder").gameObject;
			}			 

			// A child named exactly Cover or Selected fills that slot's entry. A child whose name
			// contains SkinButton supplies the collider, and if several do, the last one wins.
			for (int j = 0; j < skinsButtonHolder[i].transform.childCount; j++)
			{
				if (skinsButtonHolder[i].transform.GetChild(j).name == "Cover")
				{
					covers[i] = skinsButtonHolder[i].transform.GetChild(j).gameObject;					
				}

				if (skinsButtonHolder[i].transform.GetChild(j).name.Contains("SkinButton"))
				{
					buttonColliders[i] = skinsButtonHolder[i].transform.GetChild(j).collider;
				}

				if (skinsButtonHolder[i].transform.GetChild(j).name == "Selected")
				{
					selected[i] = skinsButtonHolder[i].transform.GetChild(j).gameObject;
				}
			}
		}

		// Must run after the loop above, because it indexes all the arrays.
		InitializeSkinsPrefab(Singleton<GameManager>.Instance.GetGameStatus().GetCurrentSkin(), Singleton<GameManager>.Instance.GetGameStatus().GetAvailableSkins());

		// A step of 0 leaves currentPanel unchanged, so this only shows the starting panel.
		ChangeSkinPanel(0);
    }
	
	public void InitializeSkinsPrefab(int currentSkin, int[] availableSkins)
	{
		ShowSkinBg(currentSkin);

		int buttonId = 0;
		int coverId = 0;

		// If no SkinButton_<id> object is found, buttonId stays 0, no marker is turned on, and the
		// loop below leaves slot 0's marker as it was.
		GameObject button = GameObject.Find("SkinButton_" + currentSkin);

		if (button != null)
		{
			// For example, a button whose parent is Texture_7_ButtonHolder gives Split('_')[1] =
			// "7", so slot 7 is marked.
			buttonId = int.Parse(button.transform.parent.name.Split('_')[1]);			
			selected[buttonId].SetActive(true);
		}

		for (int i = 0; i < covers.Length; i++)
		{
			if (i != buttonId)
			{
				selected[i].SetActive(false);
			}

			// availableSkins needs at least 16 entries. A value of 0 shows that skin's cover, and
			// any other value hides it.
			if (availableSkins[i] == 0)
			{
				button = GameObject.Find("SkinButton_" + i);
			
				if (button != null)
				{
					coverId = int.Parse(button.transform.parent.name.Split('_')[1]);
					covers[coverId].SetActive(true);
				}
			}
			else
			{
                button = GameObject.Find("SkinButton_" + i);

                if (button != null)
                {
                    coverId = int.Parse(button.transform.parent.name.Split('_')[1]);
                    covers[coverId].SetActive(false);
                }
			}		
		}

		// The text depends on the skin id, not the slot. Ids 10 and below share one text, and ids
		// above 15 leave the previous text in place.
		if (currentSkin <= 10)
		{
			text1.text = "无加成";
			text2.text = string.Empty;
		}
		else if (currentSkin == 11)
		{
			text1.text = "增加20%攻击力";
			text2.text = string.Empty;
		}
		else if (currentSkin == 12)
		{
			text1.text = "增加20%移动速度";
			text2.text = string.Empty;
		}
		else if (currentSkin == 13)
		{
			text1.text = "增加30%金币获取量";
			text2.text = string.Empty;
		}
		else if (currentSkin == 14)
		{
			text1.text = "增加10s通关时间";
			text2.text = string.Empty;
		}
		else if (currentSkin == 15)
		{
			text1.text = "增加攻击力及移动速度15%,增加";
			text2.text = "金币获取20%,增加通关时间5s";
		}
	}

	public void ChangeCurrentSkin(int currentSkin)
	{
		// If the button is found, its parent's slot index is used. Otherwise the skin id itself is
		// used as the slot index.
		GameObject button = GameObject.Find("SkinButton_" + currentSkin);

		if (button != null)
		{
			int skinButtonId = int.Parse(button.transform.parent.name.Split('_')[1]);

			for (int i = 0; i < covers.Length; i++)
			{
				if (i == skinButtonId)
				{
					selected[i].SetActive(true);
				}
				else 
				{
					selected[i].SetActive(false);
				}		
			}
		}
		else 
		{
			for (int i = 0; i < covers.Length; i++)
			{
				if (i == currentSkin)
				{
					selected[i].SetActive(true);
				}
				else 
				{
					selected[i].SetActive(false);
				}		
			}
		}


		// Uses the same background and text rules as InitializeSkinsPrefab.
		ShowSkinBg(currentSkin);

		if (currentSkin <= 10)
		{
			text1.text = "无加成";
			text2.text = string.Empty;
		}
		else if (currentSkin == 11)
		{
			text1.text = "增加20%攻击力";
			text2.text = string.Empty;
		}
		else if (currentSkin == 12)
		{
			text1.text = "增加20%移动速度";
			text2.text = string.Empty;
		}
		else if (currentSkin == 13)
		{
			text1.text = "增加30%金币获取量";
			text2.text = string.Empty;
		}
		else if (currentSkin == 14)
		{
			text1.text = "增加10s通关时间";
			text2.text = string.Empty;
		}
		else if (currentSkin == 15)
		{
			text1.text = "增加攻击力及移动速度15%,增加";
			text2.text = "金币获取20%,增加通关时间5s";
		}
	}

    /// <summary>
    /// Id 17 shows the second background, ids 13 to 16 show the first, and any other id shows
    /// neither.
    /// </summary>
    private void ShowSkinBg(int currentSkin)
    {
        if (currentSkin == 17)
        {
            skinBg1.SetActive(false);
            skinBg2.SetActive(true);
        }
        else if (currentSkin == 16 || currentSkin == 15 || currentSkin == 14 || currentSkin == 13)
        {
            skinBg1.SetActive(true);
            skinBg2.SetActive(false);
        }
        else
        {
            skinBg1.SetActive(false);
            skinBg2.SetActive(false);
        }
    }

	/// <summary>
	/// Turns every slot's button collider on or off at once.
	/// </summary>
	public void ChankeSkinButtonStates(bool state)
	{
		for (int i = 0; i < buttonColliders.Length; i++)
		{
            buttonColliders[i].enabled = state;
		}
	}

	public void ChangeSkinPanel(int index)
	{
		// For example, from panel 2 a step of 1 gives 3, which wraps to 0; from panel 0 a step of
		// -1 gives -1, which wraps to 2.
		currentPanel += index;

        if (currentPanel >= 3)
		{
            currentPanel = 0;
		}

        if (currentPanel <= -1)
		{
			currentPanel = 2;
		}

		switch (currentPanel)
		{
			case 0:
            
				skin1.gameObject.SetActive(true);
				skin2.gameObject.SetActive(false);
				skin3.gameObject.SetActive(false);

				break;
			
			case 1:
               
				skin1.gameObject.SetActive(false);
				skin2.gameObject.SetActive(true);
				skin3.gameObject.SetActive(false);

				break;
			 
			case 2:
                
				skin1.gameObject.SetActive(false);
				skin2.gameObject.SetActive(false);
				skin3.gameObject.SetActive(true);

				break;
		}
	}
}
