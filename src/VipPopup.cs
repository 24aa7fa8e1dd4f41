/*
 * Shows a once-per-day VIP reward popup: Start compares the day stored under the reward
 * PlayerPrefs key with today to pick the label, and the confirm button grants 100 coins only if
 * today's reward is unclaimed, then closes and returns to the upgrades view.
 */
using UnityEngine;
using System;
public class VipPopup : GenericPopup {

    public TextMesh ContentText1;
    private bool isGained;
    
    public override void Start() {
        if (!PlayerPrefs.HasKey("reward"))
        {
            PlayerPrefs.SetInt("reward", 0);
        }

        if (PlayerPrefs.GetInt("reward") == Today())
        {
            isGained = true;
        }
        else
        {
            isGained = false;
        }
        if (isGained)
        {
            ContentText1.text= "今天已经领取过VIP特权奖励!";
        }
        else
        {
            ContentText1.text= "领取今天的VIP特权奖励(100金币)!";
        }
		base.Start();
		
	}

	private static int Today() {
		DateTime now = DateTime.Now;
		// Packs the local date into one integer per calendar day, e.g. month 3, day 7 gives final
		// digits 0307.
		return now.Year * 10000 + now.Month * 100 + now.Day;
	}

	public override void PerformClickActions(GameObject button) {
		base.PerformClickActions(button);
		if(button.name == AllButtons.Confirm_EnterButton.ToString()) {
            if (!isGained)
            {
                Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal += 100;
                Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                PlayerPrefs.SetInt("reward", Today());

                Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                
            }
            ClosePopup(null);
            GameObject.Find("Upgrades1").GetComponent<Upgrades1Controller>().ReturnView();
		}
	}
}
