/*
 * Keeps the top-right info texts in step with the game state. Start finds the coin, truck name and
 * upgrade TextMesh objects by name, fills them, and places the money and shop transforms by
 * PurchaseManager.shopControl. Other screens then call it to show the coins, the car name, upgrade
 * or skin details, or a screen title that waits for PathText.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Справочная информация о состоянии в правом верхнем углу экрана.
/// </summary>
public class NavigationBarScript : MonoBehaviour 
{		
	TextMesh coinsText;
	TextMesh truckNameText; 
    TextMesh pathText;
    TextMesh curUpgradText;
	
	public Transform money;
	public Transform shop;
	
	void Start () 
	{
		coinsText = GameObject.Find("CoinsText").GetComponent<TextMesh>();
		truckNameText = GameObject.Find("TruckNameText").GetComponent<TextMesh>();
        curUpgradText = GameObject.Find("CurUpgradeText").GetComponent<TextMesh>();
		
		UpdateInterface();
		
		// A shopControl of 0 uses the right-hand positions. Any other value shifts both money and
		// shop left by 2.678 units on x, with y unchanged.
		money.localPosition = PurchaseManager.shopControl == 0 ? new Vector3(2.598f, 0.17f, 0) : new Vector3(-0.08f, 0.17f, 0);
		shop.localPosition = PurchaseManager.shopControl == 0 ? new Vector3(1.325f, -0.33f, 0) : new Vector3(-1.353f, -0.33f, 0);
	}

	/// <summary>
	/// Passing false leaves the truck name as it is, as the gift popups do when only coins change.
	/// The name key is the car transform enum name plus _id.
	/// </summary>
	public void UpdateInterface(bool changeTruckName = true)
	{
		if(changeTruckName)
		truckNameText.text = GameManager.Instance.GetTextmanager().GetText((CarTransforms)MenuCarTransformManager.currentTransform + "_id");
	
		coinsText.text = GameManager.Instance.GetGameStatus().GetTotalCoins().ToString();
	}

    //обновление сверху инфы о текущем прокачанном параметре
    public void UpdateCurUpgrade(int currentUpgrade, int currentColor, bool needShow = true)
    {
        if (needShow)
        {
            // currentColor is 0-based and shown plus one, so upgrade 2 with color 3 formats as
            // 2阶LV4. From 9 on, the maximum-level text is used, and both values at zero get their
            // own text.
            if (currentUpgrade == 0 && currentColor == 0)
                curUpgradText.text = "未解锁";
            else if (currentColor < 9)
                curUpgradText.text = string.Format("{0}阶LV{1}", currentUpgrade, currentColor + 1);
            else
                curUpgradText.text = string.Format("{0}阶满级", currentUpgrade);
        }
        else
            curUpgradText.text = string.Empty;
    }

    //обновление инфы о скинах
    public void UpdateCurSkin(int currentSkin, bool needShow = true)
    {
        if (needShow)
        {
            // Only skins 9 to 13 have a description; any other index clears the line.
            switch (currentSkin)
            {
                case 9:
                    curUpgradText.text = "增加20%攻击力";
                    break;
                case 10:
                    curUpgradText.text = "增加20%移动速度";
                    break;
                case 11:
                    curUpgradText.text = "增加30%金币获取量";
                    break;
                case 12:
                    curUpgradText.text = "增加10s通关时间";
                    break;
                case 13:
                    curUpgradText.text = "增加15%攻击力及移动速度，增加20%金币获取量，增加5秒通关时间";
                    break;
                default:
                    curUpgradText.text = string.Empty;
                    break;
            }
        }
        else
            curUpgradText.text = string.Empty;     
    }
	
	/// <summary>
	/// A coroutine is used because PathText may not exist yet when this is called.
	/// </summary>
	public void ChangeInterfaceName(TextIds interfaceName, bool isLevelSelect = false)
	{
		StartCoroutine(ChangeInterfaceNameCorutine(interfaceName, isLevelSelect));
	}
	
	public void UpdatePath(string path)
	{
		truckNameText.text = path;
	}

    // ждет, пока не подгрузится ui надпись, тогда отображает верхнюю ее версию
    IEnumerator ChangeInterfaceNameCorutine(TextIds interfaceName, bool isLevelSelect)
    {
        // The loop polls once per frame with no time limit. The result is cached in pathText, so
        // later calls skip the wait.
        if (pathText == null)
        {
            while (GameObject.Find("PathText") == null)
            {
                yield return null;
            }

            pathText = GameObject.Find("PathText").GetComponent<TextMesh>();
        }

        GameManager.Instance.GetTextmanager().GetTextToMatchCollider(interfaceName.ToString(), pathText);

        if (isLevelSelect)
        {
            // In level select the truck-name line is reused: quick_id shows purchase_removes_ads,
            // and any other id clears it. On other screens UpdateInterface restores the name and
            // coins.
            if (interfaceName == TextIds.quick_id) // отображение текста вверху в попапе покупки покупки
            {
                GameManager.Instance.GetTextmanager().GetTextToMatchCollider("purchase_removes_ads", truckNameText);
            }
            else
                truckNameText.text = string.Empty;
        }
        else
        {
            UpdateInterface();
        }
    }

}
