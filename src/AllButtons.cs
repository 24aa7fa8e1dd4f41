/*
 * Identifies every GUI button, mostly named as the button and then its screen. Members up to
 * Texture_3_Button carry explicit values 0 to 60 with no gaps. Later members are numbered
 * implicitly by position, so inserting one among them renumbers every member after it.
 */
using UnityEngine;

public enum AllButtons
{
  Credits_Settings = 0,
  BuyButton_BG = 1,
  CancelButton_BG = 2,

  PlayButton_TitleScreen = 3,
  BackButton_TitleScreen = 4,
  SettingsButton_TitleScreen = 5,

  NoButton_ConfirmationPopup = 6,
  YesButton_ConfirmationPopup = 7,

  LanguageButton_SettingsPopup = 8,
  CloseButton_SettingsPopup = 9,

  MenuButton_InGameInterface = 10,
  Fire_InGameInterface = 11,
  Transform_Truck_InGameInterface = 12,
  Transform_FireTruck_InGameInterface = 13,
  Transform_Drill_InGameInterface = 14,
  Transform_Chopper_InGameInterface = 15,

  ResumeButton_InGameMenuPopup = 16,
  MenuButton_InGameMenuPopup = 17,
  RestartButton_InGameMenuPopup = 18,

  CloseButton_Instructions = 19,
  CloseButton_Upgrades = 20,
  CloseButton_ShopPopup = 21,

  NextLevelButton_InGameLevelCompletedPopup = 22,
  RestartButton_InGameGameCompletedPopup = 23,
  RestartButton_InGameLevelCompletedPopup = 24,
  MenuButton_InGameGameCompletedPopup = 25,
  RestartButton_GameOver = 26,
  MainMenuButton_GameOver = 27,
  MenuButton_InGameLevelCompletedPopup = 28,
  ShareButton_InGameLevelCompletedPopup = 29,

  NextButton_Upgrades = 30,
  ShopButton_Upgrades = 31,
  UpgradeButton_Upgrades = 32,
  SignUpButton_Upgrades = 33,
  PreviousCarButton_Upgrades = 34,
  NextCarButton_Upgrades = 35,

  RewardButton_TitleScreen = 36,
  MoreGameButton_TitleScreen = 37,

  AboutUsButton_TitleScreen = 38,

  BackButton_InGameInterface = 39,
  FireButton_InGameInterface = 40,
  FrontButton_InGameInterface = 41,
  AccelerationButton_InGameInterface = 42,
  BrakeButton_InGameInterface = 43,

  BackButton_Menu = 44,

  NextButton_Upgrades2 = 45,
  QuickButton_Upgrades2 = 46,
  UpgradesButton_Upgrades2 = 47,
  SkinsButton_Upgrades2 = 48,

  PlayButton_LevelSelect = 49,
  
  Flag = 50,

  MusicButton_SettingsPopup = 51,
  SoundButton_SettingsPopup = 52,

  /// <summary>
  /// These four carry explicit values 53 to 56, in the order Normal, Helicopter, Drill, Gun.
  /// </summary>
  Normal_0_Trans_Button = 53,
  Helicopter_3_Trans_Button = 54,
  Drill_2_Trans_Button = 55,
  Gun_1_Trans_Button = 56,

  Geometry_0_Button = 57,
  Texture_1_Button = 58,
  Texture_2_Button = 59,
  Texture_3_Button = 60,

  /// <summary>
  /// Implicit numbering resumes here: NextLanguage_Settings is 61, PreviousLanguage_Settings is 62,
  /// and each later member adds one.
  /// </summary>
  NextLanguage_Settings,
  PreviousLanguage_Settings,

  NextPage_Settings,
  PreviousPage_Settings,

  ClearData,

  QL1,
  QL2,

  NextWorldButton_LevelSelect,
  PreviousWorldButton_LevelSelect,

  UnlockAllLevels_Button,

  StartGame_Button,

  CloseButton_StoryPopup,

  CloseBtn_Info_PopUp,

  ShopPreviousPack,
  ShopNextPack,

  /// <summary>
  /// WatchVideo through Tweet take 76 to 79.
  /// </summary>
  WatchVideo,
  FbShare,
  FbLike,
  Tweet,

  /// <summary>
  /// The six Item buttons take 80 to 85 in listed order.
  /// </summary>
  Item_Power_RMB,
  Item_Power_Coin,
  Item_Repair_RMB,
  Item_Repair_Coin,
  Item_Time_RMB,
  Item_Time_Coin,

  Confirm_EnterButton,
  Confirm_CancelButton,

  /// <summary>
  /// Gift1_Button to Gift6_Button take 88 to 93, so GiftN_Button is 87 plus N.
  /// </summary>
  Gift1_Button,
  Gift2_Button,
  Gift3_Button,
  Gift4_Button,
  Gift5_Button,
  Gift6_Button,

  GainVipReward_Button,

  Plus_Button,

  Exchange_Button,

  WatchVideo_InGameLevelCompletedPopup,

  ContinuetButton_InGameLevelCompletedPopup,

  NeverButton_Upgrades,
  LaterButton_Upgrades,
  RateButton_Upgrades,

  /// <summary>
  /// InGameItem1 to InGameItem3 take 102 to 104.
  /// </summary>
  InGameItem1,
  InGameItem2,
  InGameItem3,

  Quick_EnterButton,
  Quick_CancelButton,

  Rech_Button_Upgrades2,

  UnLock_EnterButton,
  UnLock_CancelButton,

  /// <summary>
  /// The three login buttons take 110 to 112.
  /// </summary>
  QQLogin_Button,
  WXLogin_Button,
  GuestLogin_Button,

  LogOut_Button,
  
  NextSkin_Button,
  PreviousSKin_Button,

  Exchange_EnterButton,
  
  DiffLogin_EnterButton,
  DiffLogin_CancelButton,

  /// <summary>
  /// Last member, value 119; appending after it leaves every earlier value unchanged.
  /// </summary>
  Navi_Shop_Button

}
