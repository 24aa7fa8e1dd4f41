/*
 * Reward dialog: confirm grants 20 coins, saves the game status and then opens the level-completed
 * popup.
 */
using UnityEngine;

public class RewardPopUp : GenericPopup 
{

    

    public override void Start()
    {
        base.Start();
        

    }
    public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
            
        if (button.name == AllButtons.Confirm_EnterButton.ToString())
		{
          

            Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(20);
            // Saving right after ReceiveCoins keeps the stored status in step with the new total.
            Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
            // The level-completed popup is loaded from the callback given to ClosePopup, not
            // directly.
            ClosePopup(()=> {
                loader.LoadPopup(PopupNames.LevelCompleted_Popup.ToString(), gameObject);
            });
            
        }
}
}
