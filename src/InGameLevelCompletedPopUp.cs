/*
 * Fills the level-completed screen when it starts, then calls the Android activity's GameFinish
 * method through UnityPlayer.currentActivity. The screen shows the formatted time from the level's
 * time manager, the coins kept in LevelController.oldCoins and the saved total coins. Every click
 * first goes through the base PerformClickActions. Restart re-sets the current level from the old
 * level properties and reloads it. The menu button asks LevelController for the next scene. Both
 * gift methods set PurchaseManager.giftPos to 4, disable this popup and load a gift popup with
 * this object as its parent.
 */
using UnityEngine;

public class InGameLevelCompletedPopUp  : GenericPopup
{
    public override void Start()
    {
        base.Start();

       

          // GameObject.Find searches the whole scene by name, so the three text objects must exist
          // when Start runs; otherwise GetComponent is called on null.
          GameObject.Find("ExperienceValueText").GetComponent<TextMesh>().text = Singleton<LevelController>.Instance.GetTimeManager().GetFormatedTime(-1).ToString();
        

       
        GameObject.Find("CoinsValueText").GetComponent<TextMesh>().text = LevelController.oldCoins + "";
        
        GameObject.Find("TotalCoinsValueText").GetComponent<TextMesh>().text = Singleton<GameManager>.Instance.GetGameStatus().GetTotalCoins() + "";

        // The using blocks dispose both Java handles once GameFinish has been called on the
        // current activity.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("GameFinish");
                }
            }

      
    }
    /// <summary>
    /// Sets the gift position to 4 and opens FreeGift3_Popup with this popup as its parent.
    /// </summary>
    public void OpenFreeGift4()
    {
        PurchaseManager.giftPos = 4;
        DisablePopup();
        Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.FreeGift3_Popup.ToString() , gameObject);
    }

    public void OpenGift(string value)
    {
        PurchaseManager.giftPos = 4;
        DisablePopup();
        // A value outside "1" to "6" matches no case, so the popup is still disabled but no gift
        // popup loads.
        switch(value)
        {
            case "1":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift1_Popup.ToString() , gameObject);
                break;
            case "2":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift2_Popup.ToString() , gameObject);
                break;
            case "3":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift3_Popup.ToString() , gameObject);
                break;
            case "4":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift4_Popup.ToString() , gameObject);
                break;
            case "5":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift5_Popup.ToString() , gameObject);
                break;
            case "6":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift6_Popup.ToString() , gameObject);
                break;
        }
    }
    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);

        if(button.name == AllButtons.RestartButton_InGameLevelCompletedPopup.ToString())
        {
            // The pack, world and level stored as the old level properties are set as current
            // before the scene named by GameStatus.currentLevel is loaded.
            Singleton<GameManager>.Instance.GetGameStatus().SetCurrentLevel(Singleton<LevelController>.Instance.GetOldLevelProperties().currentPack ,
                                                                                Singleton<LevelController>.Instance.GetOldLevelProperties().currentWorld , 
                                                                                Singleton<LevelController>.Instance.GetOldLevelProperties().currentLevel);

            loader.LoadNewScene(GameStatus.currentLevel, true, LoadingDirection.Default);
            ClosePopup(null);
            DisablePopup();
        }

        if(button.name == AllButtons.MenuButton_InGameLevelCompletedPopup.ToString())
        {
             
            // The menu button does not return to a menu scene; it hands control to LevelController
            // to load the next game scene.
            Singleton<LevelController>.Instance.LoadNextGameScene();
            ClosePopup(null);
            DisablePopup();
        }
    }
}
