/*
 * Tracks a daily streak and per-key cooldowns using timestamps stored in PlayerPrefs as
 * DateTime.ToBinary strings. GetTimeDifference compares now with the last save. Exactly one whole
 * day bumps the streak and more than one resets it to zero; both cases re-save and return the
 * count. Under a day, it returns the time left until the 24-hour mark as HH:MM:SS. The
 * SaveTime(name) and HasTimePassed(name, hours) pair works independently per key.
 */
using UnityEngine;
using System;
public class ReplayBonusManager  {

	static int consecutiveDays = 0;
	
	public static void SaveTime()
	{
		PlayerPrefs.SetString ("sysString", DateTime.Now.ToBinary().ToString() );
		PlayerPrefs.SetInt ("consecutiveDays", consecutiveDays);
	}

	public static string GetTimeDifference() 
	{
		if (!PlayerPrefs.HasKey ("sysString")) {
			SaveTime();
			return consecutiveDays.ToString();
		}
		DateTime currentDate = DateTime.Now; 
		long binaryTime = Convert.ToInt64 (PlayerPrefs.GetString ("sysString"));
		DateTime oldDate = DateTime.FromBinary(binaryTime); 
		TimeSpan difference = currentDate.Subtract(oldDate); //returns difference between times

		if(PlayerPrefs.HasKey("consecutiveDays"))		
			consecutiveDays = PlayerPrefs.GetInt("consecutiveDays");
		
		// TimeSpan.Days counts whole days only, so 1 covers anything from 24 hours up to just
		// under 48. For example, 30 hours elapsed adds one to the streak.
		if (difference.Days == 1) {
			Debug.Log ("consecutive days");
			consecutiveDays++;
			SaveTime();
			return consecutiveDays.ToString();
		} else if(difference.Days > 1) {
			Debug.Log ("more days");
			consecutiveDays = 0;
			SaveTime();
			return consecutiveDays.ToString();
		}

		// Example: saved at 10:00 and now 18:30 the same day gives a 24-hour mark of 10:00 the
		// next day, so the result is "15:30:00". Hours never exceeds 23 here because less than a
		// day remains.
		oldDate = oldDate.AddHours (24);
		difference = oldDate.Subtract (currentDate);

		string timeLeft = String.Format("{0:D2}:{1:D2}:{2:D2}", difference.Hours, difference.Minutes, difference.Seconds);

		return timeLeft;
	}

	//se uita daca a apasat butonul de replay in ultimele X ore
	#region HoursBetweenReplays
	public static void SaveTime(string saveName) {
		PlayerPrefs.SetString (saveName.ToString(), DateTime.Now.ToBinary().ToString() );
	}
	
	public static bool HasTimePassed(string saveName,int hours) {
		if(!PlayerPrefs.HasKey(saveName.ToString()))
		{
			Debug.Log("first time");
			return true;		
		}
		DateTime currentDate = DateTime.Now; 
		long binaryTime = Convert.ToInt64 (PlayerPrefs.GetString (saveName.ToString()));
		DateTime oldDate = DateTime.FromBinary(binaryTime); 
		TimeSpan difference = currentDate.Subtract(oldDate); //returns difference between times
		// A missing key counts as elapsed. For example, with hours set to 6 and 5.5 hours since
		// SaveTime(name), the result is false.
		if (difference.TotalHours >= hours) {//if the hours have passed return true
			return true;
		}
		else
		{			
			return false;
		}
	}
	#endregion HoursBetweenReplays

}
