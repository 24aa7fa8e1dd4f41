/*
 * Shop for coin and prop packs. Start shows the saved global coin count. Back plays the back sound
 * and closes; any button whose name contains "pack" goes to Buy. Buy passes PurchaseManager a
 * label, a price string and a callback, and only that callback changes the game status and saves
 * it. Coin packs also refresh the navigation bar and CoinsText; prop packs add 5 to a saved prop
 * counter. The button sound plays as soon as Buy has started a purchase.
 */
using UnityEngine;

public class ShopPopup : GenericPopup
{

    GameObject itemsHolder;
    protected IInput inputManager;


    int currentPage = 0;

    public TextMesh CoinsText;

    public override void  Start()
    {
        base.Start();

        CoinsText.text = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal.ToString();
    }
    public override void OnDestroy ()
    {
        base.OnDestroy ();     
    }

    public void Buy(string buttonName)
    {
        // Names are matched exactly; a name such as "pack8" reaches Buy but matches no case, so
        // only the click sound plays.
        switch(buttonName)
        {
            case "pack1":
                 // Nothing is granted here; the reward sits in the callback and happens only when
                 // PurchaseManager invokes it.
                 PurchaseManager.Purchase("200金币" , "2.00" , () => {
                    

                    // Coins are added before SaveGameStatus so the saved status holds the new
                    // total, and the navigation bar and CoinsText then read the updated
                    // coinsGlobal.
                    Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(200);
                        Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                        Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                        CoinsText.text = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal.ToString();
                    
                });
                break;
            case "pack2":
                 PurchaseManager.Purchase("1000金币" , "8.00" , () => {
                    Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(1000);
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                    CoinsText.text = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal.ToString();
                });
                break;
            case "pack3":
                 PurchaseManager.Purchase("2000金币" , "12.00" , () => {
                    Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(2000);
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                    CoinsText.text = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal.ToString();
                });
                break;
            case "pack4":
                 PurchaseManager.Purchase("5000金币" , "20.00" , () => {
                    Singleton<GameManager>.Instance.GetGameStatus().ReceiveCoins(5000);
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                    Singleton<MenuController>.Instance.navigationBar.GetComponent<NavigationBarScript>().UpdateInterface(false);
                    CoinsText.text = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.coinsGlobal.ToString();
                });
                break;
            case "pack5":
                 PurchaseManager.Purchase("5个能量核心" , "5.00" , () => {
                    // Prop packs edit savedProperties directly and refresh no display, since the
                    // coin count is unchanged.
                    Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount += 5;
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                });
                break;
            case "pack6":
                 PurchaseManager.Purchase("5个回血核心" , "5.00" , () => {
                    Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount += 5;
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                });
                break;
            case "pack7":
                 PurchaseManager.Purchase("5个时间核心" , "5.00" , () => {
                    Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount += 5;
                    Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus();
                });
                break;
        }


        // Runs right after Purchase returns, whether or not the callback has run.
        Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small , false);
    }


    
    
    public override void PerformClickActions (GameObject button)
    {
        base.PerformClickActions (button);

        if(button.name == AllButtons.BackButton_Menu.ToString())
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Back , false);
            ClosePopup(null);
        }
        
        // A substring test, so every button whose name contains "pack" goes to Buy.
        if (button.name.Contains("pack"))
        {
            Buy(button.name);
        }
    }

}
