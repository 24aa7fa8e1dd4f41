/*
 * Fills the truck upgrades screen for one car. The screen has two upgrade tiers, and each has a
 * level text, name, stat value, price, lock overlay, selection marker and button collider. Start
 * finds these under ChangingObjects_1 and ChangingObjects_2, caches the localized coins word and
 * calls InitializePrefab for MenuCarTransformManager.currentTransform. InitializePrefab reads the
 * car's CarUpgrade from the GameStatus. Its currentUpgrade (0 to 2) and currentColor (a level
 * index 0 to 9 within a tier) decide every label, lock and price, and which collider
 * ActivateNextCollider enables and renames.
 */
using UnityEngine;

public class UpgradesPrefabManager : MonoBehaviour
{
    /// <summary>
    /// Read in InitializePrefab and not refreshed until that method runs again.
    /// </summary>
    private CarUpgrade carUpgrade;
    
    // Gameobjects
    private TextMesh upgrade1Price;
    private TextMesh upgrade2Price;

    private GameObject selectedUpgrade1;
    private GameObject selectedUpgrade2;

    private TextMesh power1Text;
    private TextMesh power2Text;
    
    private GameObject lockUpgrade1;
    private GameObject lockUpgrade2;

    /// <summary>
    /// Public, but Start overwrites both with the UpgradeButton children.
    /// </summary>
    public Collider colliderUpgrade1;
    public Collider colliderUpgrade2;
    
    private UpgradeTexture upgradeTexture1;
    private UpgradeTexture upgradeTexture2;

    /// <summary>
    /// Localized coins word, appended to the price when a tier can be unlocked.
    /// </summary>
    private string coinsString;

    private TextMesh lv1Text;
    private TextMesh lv2Text;

    private TextMesh name1Text;
    private TextMesh name2Text;

    private TextMesh num1Text;
    private TextMesh num2Text;

    /// <summary>
    /// Each stat table has twenty values. Indexes 0 to 9 are the first tier's levels and 10 to 19
    /// the second tier's, because InitializePrefab reads currentColor or currentColor + 10. Car 0
    /// uses speedValues, car 1 damageValues, car 2 impactValues and car 3 thrustValues.
    /// </summary>
    private float[] speedValues = new float[20] { 50, 60, 70, 80, 90,
                                               110, 130, 150, 170, 190,
                                               210, 230, 260, 290, 320,
                                               350, 380, 410, 440, 470 };

    private float[] damageValues = new float[20] { 106, 124, 154, 196, 250,
                                               316, 394, 484, 586, 700,
                                               826, 964, 1114, 1276, 1450,
                                               1636, 1834, 2044, 2266, 2500
    };

    private float[] impactValues = new float[20] { 124, 136, 156, 184, 220, 
                                               264, 316, 376, 444, 520,
                                               604, 696, 796, 904, 1020,
                                               1144, 1276, 1416, 1564, 1720
    };

    private float[] thrustValues = new float[20] { 165, 180, 205, 240, 285, 
                                               340, 405, 480, 565, 660, 
                                               765, 880, 1005, 1140, 1285, 
                                               1440, 1605, 1780, 1965, 2160 };

	// Use this for initialization
    private void Start()
    {
        // Both groups must be active when Start runs, because GameObject.Find skips inactive
        // objects. The lock objects are found by name across the scene.
        Transform prefab1 = GameObject.Find("ChangingObjects_1").transform;
        
        lv1Text = prefab1.FindChild("LvText").GetComponent<TextMesh>();
        name1Text = prefab1.FindChild("NameText").GetComponent<TextMesh>();
        num1Text = prefab1.FindChild("NumText").GetComponent<TextMesh>();
        upgrade1Price = prefab1.FindChild("PriceText").GetComponent<TextMesh>();
        power1Text = prefab1.FindChild("PowerText").GetComponent<TextMesh>();
        // The power text is cleared here and again when nothing is unlocked.
        power1Text.text = string.Empty;
        selectedUpgrade1 = prefab1.FindChild("SelectedUpgrade").gameObject;
        colliderUpgrade1 = prefab1.FindChild("UpgradeButton").collider;
        lockUpgrade1 = GameObject.Find("Upgrades_1_Locked");
        upgradeTexture1 = prefab1.FindChild("UpgradeTexture").GetComponent<UpgradeTexture>();

        Transform prefab2 = GameObject.Find("ChangingObjects_2").transform;
        
        lv2Text = prefab2.FindChild("LvText").GetComponent<TextMesh>();
        name2Text = prefab2.FindChild("NameText").GetComponent<TextMesh>();
        num2Text = prefab2.FindChild("NumText").GetComponent<TextMesh>();
        upgrade2Price = prefab2.FindChild("PriceText").GetComponent<TextMesh>();
        power2Text = prefab2.FindChild("PowerText").GetComponent<TextMesh>();
        power2Text.text = string.Empty;
        selectedUpgrade2 = prefab2.FindChild("SelectedUpgrade").gameObject;
        colliderUpgrade2 = prefab2.FindChild("UpgradeButton").collider;
        lockUpgrade2 = GameObject.Find("Upgrades_2_Locked");
        upgradeTexture2 = prefab2.FindChild("UpgradeTexture").GetComponent<UpgradeTexture>();

        coinsString = Singleton<GameManager>.Instance.GetTextmanager().GetText(TextIds.coins_id.ToString());

		// Start ends by drawing the car the menu's transform manager currently shows.
		InitializePrefab(MenuCarTransformManager.currentTransform);
    }

	/// <summary>
	/// Shows only the first tier's marker; ActivateSelect2 does the opposite, and DeactivateSelect
	/// hides both.
	/// </summary>
	public void ActivateSelect1()
	{
		selectedUpgrade1.SetActive(true);
		selectedUpgrade2.SetActive(false);
	}

	public void ActivateSelect2()
	{
		selectedUpgrade1.SetActive(false);
		selectedUpgrade2.SetActive(true);
	}

	public void DeactivateSelect()
	{
		selectedUpgrade1.SetActive(false);
		selectedUpgrade2.SetActive(false);
	}

    /// <summary>
    /// Either texture component may be missing, and each is updated only if it was found.
    /// </summary>
    private void UpgradeImages(int currentCar)
    {
        if (upgradeTexture1 != null)
        {
            upgradeTexture1.SetTexture(currentCar);
        }

        if (upgradeTexture2 != null)
        {
            upgradeTexture2.SetTexture(currentCar);
        }
    }

    public void InitializePrefab(int currentCar)
    {
        UpgradeImages(currentCar); 

		// Renames this component's GameObject to the CarTransforms name of the car.
		name = ((CarTransforms)currentCar).ToString();

        carUpgrade = Singleton<GameManager>.Instance.GetGameStatus().GetCarUpgrade(currentCar);

        // This is string concatenation, not addition, so car 2 gives the keys truckUpgrade21_id
        // and truckUpgrade22_id.
        name1Text.text = Singleton<GameManager>.Instance.GetTextmanager().GetText("truckUpgrade" + currentCar + 1 + "_id");
        name2Text.text = Singleton<GameManager>.Instance.GetTextmanager().GetText("truckUpgrade" + currentCar + 2 + "_id");

		// Only cars 0 to 3 set stat text; any other id leaves num1Text and num2Text unchanged.
		switch(currentCar)
        {
			case 0:
                {
                    // The same pattern applies in each case. At tiers 0 and 1, the first text
                    // shows the entry at currentColor, and tier 1 also previews index 10 in the
                    // second text. At tier 2 the first text is pinned to index 9, and the second
                    // shows currentColor + 10; for example, color 3 gives index 13.
                    if (carUpgrade.currentUpgrade == 0)
                    {
                        num1Text.text = "速度" + speedValues[carUpgrade.currentColor].ToString();
                    }
                    else if (carUpgrade.currentUpgrade == 1)
                    {
                        num1Text.text = "速度" + speedValues[carUpgrade.currentColor].ToString();
                        num2Text.text = "速度" + speedValues[10].ToString();
                    }
                    else
                    {
                        num1Text.text = "速度" + speedValues[9].ToString();
                        num2Text.text = "速度" + speedValues[carUpgrade.currentColor + 10].ToString();
                    }
                }
                break;
            case 1:
                {
                    if (carUpgrade.currentUpgrade == 0)
                    {
                        num1Text.text = "伤害" + damageValues[carUpgrade.currentColor].ToString();
                    }
                    else if (carUpgrade.currentUpgrade == 1)
                    {
                        num1Text.text = "伤害" + damageValues[carUpgrade.currentColor].ToString();
                        num2Text.text = "伤害" + damageValues[10].ToString();
                    }
                    else
                    {
                        num1Text.text = "伤害" + damageValues[9].ToString();
                        num2Text.text = "伤害" + damageValues[carUpgrade.currentColor + 10].ToString();
                    }
                }
                break;
            
			case 2:
                {
                    if (carUpgrade.currentUpgrade == 0)
                    {
                        num1Text.text = "冲击力" + impactValues[carUpgrade.currentColor].ToString();
                    }
                    else if (carUpgrade.currentUpgrade == 1)
                    {
                        num1Text.text = "冲击力" + impactValues[carUpgrade.currentColor].ToString();
                        num2Text.text = "冲击力" + impactValues[10].ToString();
                    }
                    else
                    {
                        num1Text.text = "冲击力" + impactValues[9].ToString();
                        num2Text.text = "冲击力" + impactValues[carUpgrade.currentColor + 10].ToString();
                    }
                }
                break;
            
			case 3:
                {
                    if (carUpgrade.currentUpgrade == 0)
                    {
                        num1Text.text = "推进力" + thrustValues[carUpgrade.currentColor].ToString();
                    }
                    else if (carUpgrade.currentUpgrade == 1)
                    {
                        num1Text.text = "推进力" + thrustValues[carUpgrade.currentColor].ToString();
                        num2Text.text = "推进力" + thrustValues[10].ToString();
                    }
                    else
                    {
                        num1Text.text = "推进力" + thrustValues[9].ToString();
                        num2Text.text = "推进力" + thrustValues[carUpgrade.currentColor + 10].ToString();
                    }
                }
                break;
        }
            

        // Both markers are reset; callers reselect with ActivateSelect1 or ActivateSelect2.
        selectedUpgrade1.SetActive(false);
        selectedUpgrade2.SetActive(false);

        // The three blocks below are keyed by currentUpgrade, so a value outside 0 to 2 changes no
        // lock, price or level text.
        if (carUpgrade.currentUpgrade == 0)
        {
            lockUpgrade1.SetActive(false);
            lockUpgrade2.SetActive(true);

            // A price of -1 from getUpgradePrice is shown as the free text instead of a number.
            // Prices here are looked up for MenuCarTransformManager.currentTransform rather than
            // for the currentCar argument.
            if (Singleton<GameManager>.Instance.GetGameStatus().getUpgradePrice(MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade + 1, carUpgrade.currentColor) == -1)
            {
                upgrade1Price.text = Singleton<GameManager>.Instance.GetTextmanager().GetText(TextIds.free_id.ToString());
            }
            else
            {
                upgrade1Price.text = Singleton<GameManager>.Instance.GetGameStatus().getUpgradePrice(MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade + 1, carUpgrade.currentColor) + " " + coinsString;
            }

            power1Text.text = string.Empty;
            lv1Text.text = "未解锁";
        }

        if (carUpgrade.currentUpgrade == 1)
        {
            lockUpgrade1.SetActive(false);
            lockUpgrade2.SetActive(true);

            // The level is shown one-based: currentColor 4 gives LV5.
            lv1Text.text = "LV" + (carUpgrade.currentColor + 1).ToString() + "/LV1O";

            // Below the top index, the price is for level currentColor + 1 in this tier and is
            // followed by a fixed currency label rather than coinsString.
            if (carUpgrade.currentColor < 9)
            {
                upgrade1Price.text = Singleton<GameManager>.Instance.GetGameStatus().getUpgradePrice(MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade, carUpgrade.currentColor + 1) + " 金币";    
            }

            // At index 9 the first tier is maxed. Its price is cleared, and the second tier is
            // unlocked with the price of its level 0.
            if (carUpgrade.currentColor == 9)
            {
                lockUpgrade2.SetActive(false);
                upgrade2Price.text = Singleton<GameManager>.Instance.GetGameStatus().getUpgradePrice(MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade + 1, 0) + " " + coinsString;
                upgrade1Price.text = string.Empty;
                lv1Text.text = "满级";
                lv2Text.text = "未解锁";
            }
        }

        if (carUpgrade.currentUpgrade == 2)
        {
            lockUpgrade1.SetActive(false);
            lockUpgrade2.SetActive(false);
            upgrade1Price.text = string.Empty;
            lv1Text.text = "满级";
            lv2Text.text = "LV" + (carUpgrade.currentColor + 1).ToString() + "/LV1O";

            // Same as the first tier: below index 9 the price is for the next level, and at 9 the
            // price is cleared and the lock stays hidden.
            if (carUpgrade.currentColor < 9)
            {
                upgrade2Price.text = Singleton<GameManager>.Instance.GetGameStatus().getUpgradePrice(MenuCarTransformManager.currentTransform, carUpgrade.currentUpgrade, carUpgrade.currentColor + 1) + " 金币";
            }

            if (carUpgrade.currentColor == 9)
            {
                lockUpgrade2.SetActive(false);
                upgrade2Price.text = string.Empty;
                lv2Text.text = "满级";
            }
        }

		// The collider state follows the same tier and level, so the enabled button matches the
		// price currently shown.
		ActivateNextCollider(carUpgrade.currentUpgrade, carUpgrade.currentColor);		
    }

	/// <summary>
	/// Used by ActivateNextCollider and by other callers to make both buttons unclickable.
	/// </summary>
	public void DisableColliders()
    {
        colliderUpgrade1.enabled = false;
        colliderUpgrade2.enabled = false;
    }

	/// <summary>
	/// Both colliders are reset to disabled but active, then at most one is enabled and renamed
	/// UpgradeButton_&lt;next level index&gt;. For example, tier 1 at color 4 enables the first
	/// collider as UpgradeButton_5. At tier 1 index 9, the first button is hidden and the second is
	/// enabled as UpgradeButton_0. At tier 2 index 9, both are hidden.
	/// </summary>
	private void ActivateNextCollider(int currentUpgrade, int currentColor)
	{
		DisableColliders();

		colliderUpgrade1.gameObject.SetActive(true);
		colliderUpgrade2.gameObject.SetActive(true);

		if (currentUpgrade == 0)
		{
			colliderUpgrade1.enabled = true;
			colliderUpgrade1.name = "UpgradeButton_" + 0;
		}
		if (currentUpgrade == 1)
		{
			if (currentColor < 9)
			{
                colliderUpgrade1.enabled = true;
				colliderUpgrade1.name = "UpgradeButton_" + (currentColor + 1);
			}
			else 
			{
                colliderUpgrade1.gameObject.SetActive(false);
                colliderUpgrade2.enabled = true;
				colliderUpgrade2.name = "UpgradeButton_" + 0;
			}
		}
		if (currentUpgrade == 2)
		{
            colliderUpgrade1.gameObject.SetActive(false);
			if (currentColor < 9)
			{
                colliderUpgrade2.enabled = true;
				colliderUpgrade2.name = "UpgradeButton_" + (currentColor + 1);
			}
			else
			{
                colliderUpgrade2.gameObject.SetActive(false);
			}
		}
	}
}
