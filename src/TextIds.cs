/*
 * Text ids for localized strings, numbered 0 to 107 in order. null_id at 0 is also the default
 * value of an unset TextIds field.
 */
using UnityEngine;

public enum TextIds
{
  null_id,
  play_id,
  reward_id,
  aaa_id,
  popup_id,
  time_id,
  buy_id,
  quick_id,

  /// <summary>
  /// The five pack story ids take 8 to 12, and their popup variants 13 to 17. So the pack n story
  /// is 7 plus n, and its popup is 12 plus n.
  /// </summary>
  pack1Story_id,
  pack2Story_id,
  pack3Story_id,
  pack4Story_id,
  pack5Story_id,

  pack1StoryPopup_id,
  pack2StoryPopup_id,
  pack3StoryPopup_id,
  pack4StoryPopup_id,
  pack5StoryPopup_id,
  gameCompleteStoryPopup_id,

  world_id,

  transformTutorial_id,
  upgradeTutorial_id,
  heliTutorial_id,
  skinsTutorial_id,
  ratepopupText_id,
  settings_id,
  loading_id,
  music_id,
  soundFx_id,

  qualityLevel_id,
  backButton_id,

  /// <summary>
  /// Truck_id to Helicopter_id are 31 to 34, in TransformMode's order, so each equals 31 plus that
  /// mode's value.
  /// </summary>
  Truck_id,
  Gun_id,
  Drill_id,
  Helicopter_id,
  nameSelectLevel_id,
  nameCarPreview_id,
  nameUpgrades_id,
  nameSettings_id,
  nameShop_id,

  /// <summary>
  /// The five pack name ids take 40 to 44.
  /// </summary>
  pack1Name_id,
  pack2Name_id,
  pack3Name_id,
  pack4Name_id,
  pack5Name_id,

  level_id,

  upgrades_id,
  next_id,
  skins_id,
  cancel_id,
  /// <summary>
  /// The eight truckUpgrade ids occupy 50 to 57 in the listed order.
  /// </summary>
  truckUpgrade01_id,
  truckUpgrade02_id,
  truckUpgrade11_id,
  truckUpgrade12_id,
  truckUpgrade21_id,
  truckUpgrade22_id,
  truckUpgrade31_id,
  truckUpgrade32_id,
  price_id,
  free_id,
  locked_id,
  coins_id,
  watchVideo_id,
  fbShare_id,
  fbLike_id,
  tweet_id,
  phase_id,
  skinName_id,
  purchaseSuccessful_id,
  purchaseCancelled_id,
  purchaseFailed_id,
  coinsReward_id,

  newMessage_id,
  pause_id,
  restart_id,
  resume_id,
  mainMenu_id,
  exit_id,
  areYouSure_id,
  no_id,
  yes_id,

  upgradeTutorialSmall_id,
  skinsTutorialSmall_id,

  levelCompleted_id,
  extraTime_id,
  totalCoins_id,

  levelFailed_id,
  outOfTime_id,
  continue_id,
  toContinue_id,
  for30Coins_id,
  rate_id,
  never_id,
  later_id,

  more_games_btn,
  credits_id,

  quick_title,
  quick_desc1,
  quick_desc2,

  quicks_title,
  quicks_desc1,
  quicks_desc2,

  rech_id,

  /// <summary>
  /// unlockp_title and its two descriptions take 103 to 105; level1_id ends the list at 107.
  /// </summary>
  unlockp_title,
  unlockp_desc1,
  unlockp_desc2,

  shop_title,

  level1_id
}
