/*
 * Daily sign-in calendar kept in PlayerPrefs. "signDay" counts the days claimed, and "isSign"
 * reads "true" once today's reward is taken. InitUI marks each slot in signupList as claimed, as
 * today's pulsing box or as a later day. GainReward accepts only day signDay+1 while isSign is not
 * "true". It advances the counter, marks that slot, grants coins or props, saves, refreshes the
 * navigation bar and closes with onClose.
 */
using UnityEngine;
using System;

public class SignUpPopup : GenericPopup
{
    public GameObject[] signupList;

    public Action onClose;

    public override void Start()
    {
        InitUI();
        base.Start();
    }

    void InitUI()
    {
        // Example: not signed with signDay 2, slots 0 and 1 show got, slot 2 pulses and slots 3
        // and on stay empty; signed with signDay 3, slots 0 to 2 show got and none pulse.
        for (int i = 0; i < signupList.Length; i++)
        {
            if (PlayerPrefs.GetString("isSign").Equals("true"))
            {
                signupList[i].transform.FindChild("todaybox").GetComponent<TweenAlpha>().enabled = false;
                signupList[i].transform.FindChild("got").gameObject.SetActive( PlayerPrefs.GetInt("signDay") > i) ;
            }
            else if (PlayerPrefs.GetInt("signDay") == i)
            {
                
                    signupList[i].transform.FindChild("todaybox").GetComponent<TweenAlpha>().enabled = true;
                    signupList[i].transform.FindChild("got").gameObject.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("signDay") < i)
            {
                signupList[i].transform.FindChild("todaybox").GetComponent<TweenAlpha>().enabled = false;
                signupList[i].transform.FindChild("got").gameObject.SetActive(false);
            }
            else
            {
                signupList[i].transform.FindChild("todaybox").GetComponent<TweenAlpha>().enabled = false;
                signupList[i].transform.FindChild("got").gameObject.SetActive(true);
            }
        }
    }

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);

        if (button.name == AllButtons.Confirm_EnterButton.ToString())
        {

           // Confirm claims day signDay+1, the only day GainReward's own check accepts.
           GainReward((PlayerPrefs.GetInt("signDay")+1).ToString());
        }

        if (button.name.StartsWith("Day"))
        {
            // The day number follows the "Day" prefix, so "Day4" gives "4"; int.Parse throws if
            // the rest is not a number.
            GainReward(button.name.Substring(3));
        }
        if (button.name == AllButtons.Confirm_CancelButton.ToString())
        {
            ClosePopup(null);
        }
    }

    public void GainReward(string index)
    {
        if (PlayerPrefs.GetString("isSign").Equals("true"))
        {
            return;
        }

        // Example: with signDay 3 only "4" passes, since 4 - 1 == 3.
        if (PlayerPrefs.GetInt("signDay") != int.Parse(index) - 1)
        {
            return;
        }

        PlayerPrefs.SetString("isSign","true");
        // After the increment, signDay - 1 is the index of the slot just claimed: 3 becomes 4 and
        // slot 3 is marked, so signupList needs at least that many entries.
        PlayerPrefs.SetInt("signDay" , PlayerPrefs.GetInt("signDay") + 1);

        signupList[PlayerPrefs.GetInt("signDay") - 1].transform.FindChild("todaybox").GetComponent<TweenAlpha>().enabled = false;
        signupList[PlayerPrefs.GetInt("signDay") -1 ].transform.FindChild("got").gameObject.SetActive(true);

        // Days 1 to 10 have rewards; a higher day still advances the counter and marks its slot
        // but grants nothing.
        switch(int.Parse(index))
        {
            case 1:
            case 2:
            Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(500);
                break;
            case 3:
            Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount +=2;
                break;
            case 4:
            Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(1000);
                break;
            case 5:
            Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount +=2;
                break;
            case 6:
            Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(1000);
                break;
            case 7:
            Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount +=2;
                break;
            case 8:
             case 9:
              Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(1500);
                break;
            case 10:
                Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(2000);
                break;
        }

        Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
        Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);

        // onClose is handed to ClosePopup as its callback and may be null.
        ClosePopup(onClose);
    }
}
