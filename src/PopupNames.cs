/*
 * Popup identifiers, implicitly numbered 0 to 38 in declaration order. Adding new members only at
 * the end keeps existing values unchanged.
 */
using UnityEngine;

public enum PopupNames
{
  ExitConfirmation_Popup,
  Settings_Popup,
  AboutUs_Popup,
  InGamePopup,
  InGameMenu_Popup,

  LevelCompleted_Popup,
  LevelFailed_Popup,
  GameCompleted_Popup,
  LoadingPrefab,
  GameOver_Popup,
  Shop_Popup,
  StoryTelling_Popup,

  Reward_PopUp,
  Info_PopUp,
  StoryTelling_PopupLevel,
  FreeSkin_Popup,
  FreeUpgrade_Popup,

  LevelFailedContinue_Popup,
  Rate_Popup,

  QuickLevel_Popup,
  QuickSkin_Popup,
  
  UnLockPackage_Popup,
  Confirm_Popup,
  /// <summary>
  /// Gift1_Popup through Gift6_Popup take 23 to 28, and FreeGift1_Popup to FreeGift4_Popup follow
  /// at 29 to 32.
  /// </summary>
  Gift1_Popup,
  Gift2_Popup,
  Gift3_Popup,
  Gift4_Popup,
  Gift5_Popup,
  Gift6_Popup,

  FreeGift1_Popup,
  FreeGift2_Popup,
  FreeGift3_Popup,
  FreeGift4_Popup,

  Vip_Popup,
  Exchange_Popup,
  DiffLogin_Popup,
  SignUp_Popup,
  CoinNotEnough_Popup,
  FirstGame_Popup
}
