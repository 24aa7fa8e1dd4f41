/*
 * Connects game code to the current Android activity through Unity's AndroidJavaClass and
 * AndroidJavaObject. The static methods call the activity's ShopControl, MoreGamesControl, Pay and
 * MoreGames methods, and the Set methods that take strings or ints write static flags. Purchase
 * stores its callback in a static field for OnPurchase to run later, so a second Purchase before
 * completion replaces the first callback. Start registers the instance, keeps it alive across
 * scene loads and reads the shop values once.
 */
using UnityEngine;
using System;

public class PurchaseManager : MonoBehaviour {

	public static PurchaseManager instance;
	public static Action onPurchase;
	public static int buttonType = 1;
	public static int priceOpacity = 255;
	public static bool cheatBuy = true;
	public static string aboutus = string.Empty;

	public static bool moregames = true;
	public static int musicControl=1;

	public static int giftPos;

	public static int shopControl;
	public static int moreGamesControl;


	void Start()
	{
		// instance is assigned only in Start, so code reading PurchaseManager.instance sees null
		// until this object's Start has run.
		instance = this;
		DontDestroyOnLoad(this);
		ShopControl ();
	}

	public static void ShopControl()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The results go into static fields, so every reader sees the values from the most
				// recent ShopControl call.
				shopControl = jo.Call<int> ("ShopControl");
				moreGamesControl = jo.Call<int> ("MoreGamesControl");
				Debug.Log("------------------------------------"+ moreGamesControl);

				// Both the music and the sound prefs are written from musicControl, which starts
				// at 1, so each call replaces whatever values those keys held before.
				PlayerPrefs.SetInt ("music", musicControl);
				PlayerPrefs.SetInt ("sound",musicControl);
			}
		} 
	}

	public static void Purchase(string productId, string price, Action _onPurchase)
	{
		// This field is overwritten on each call. OnPurchase runs whichever callback was stored
		// last, and since the field is not cleared after running, a repeated OnPurchase runs the
		// same callback again.
		onPurchase = _onPurchase;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("Pay", productId, price);
			}
		} 
	}

	public void OnPurchase()
	{
		if(onPurchase != null)
		{	
			onPurchase();
		}
	}

	public static  void GetPriceByProductId(string productId)
	{

	}

	public void GetPrice(string price)
	{		

	}

	public void SetButtonType(int value)
	{
		buttonType = value;
	}

	public void SetPriceOpacity(int value)
	{
		priceOpacity = value;
	}

	public void SetCheatBuy(string value)
	{		
		// Only the exact, case-sensitive string "true" gives true; "True" or "1" give false, and a
		// null value throws.
		cheatBuy = value.Equals("true");
	}

	public void SetAboutString(string value)
	{
		aboutus = value;
	}

	public void SetShowMoreGames(string value)
	{		
		moregames = value.Equals("true");
	}

	public static void MoreGames()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("MoreGames");
			}
		} 
	}

	public void OpenGiftPopupA0(string value)
	{
		
	}
	public void OpenGiftPopupA1(string value)
	{
		
	}
	public void OpenGiftPopupB0(string value)
	{
		
	}
	public void OpenGiftPopupB1(string value)
	{
		
	}
	public void OpenGiftPopupC0(string value)
	{
		
	}
	public void OpenGiftPopupC1(string value)
	{
	
	}
	public void OpenGiftPopupD0(string value)
	{
		
	}
	public void OpenGiftPopupD1(string value)
	{
	
	}
		
}
