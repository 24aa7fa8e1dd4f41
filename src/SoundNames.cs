/*
 * Sound ids that ISound's AddLoopSound and AddFxSound take. All are implicitly numbered 0 to 132
 * in declaration order, and their prefixes group related sounds.
 */
using UnityEngine;

public enum SoundNames
{
  TS_Music,
  TS_GUIFx,
  TS_CameraFly,
  TS_Gate,
  TS_Logo,
  TS_PopUpRewardIn,
  TS_PopUpRewardOut,
  Sett_GUIFx,
  Sett_CameraFly,
  Sett_LateralPopUpIn,
  Sett_LateralPopUpOut,
  Sett_ButtonSlider_Click,
  Sett_ButtonArrow_Click,
  Sett_ButtonBig_Click,
  U1_GUIFx,
  U1_CameraFly,
  U2_Music,
  U2_GUIFx,
  U2_CameraFly,
  U2_LateralPopUpIn,
  U2_LateralPopUpOut,  
  U2_ButtonPlus_Click,
  U2_PopUp_UpgradesSkinsDetails,  
  U2_SelectUpgrade,
  U2_SelectUpgradeLocked,  
  U2_UpgradeConfirmation,
  U2_PowerUpConfirmation,
  U2_ButtonSmallCancel_Click,
  U2_ButtonSmallBuy_Click,  
  Shop_GUIFx,
  Shop_CameraFly,
  Shop_Page,
  Shop_ButtonClick,
  Shop_ButtonClickLocked,
  Skins_CameraFly,
  Skins_LateralPopUpIn,
  Skins_LateralPopUpOut,
  Skins_SelectSkin,
  Skins_SkinConfirmation,
  LS_Music,
  LS_CameraFly,
  LS_Hologram1In,
  LS_Hologram1Out,
  LS_Hologram2In,
  LS_Hologram2Out,
  LS_Hologram3In,
  LS_Hologram3Out,
  LS_CylinderRotation,
  LS_HologramClick,
  MM_Ambiance,
  MM_PlatformUp,
  MM_PlatformDown,
  MM_PlatformSlide,

  Buttons_Back,
  Buttons_Square,
  Buttons_Small,
  Buttons_Big,
  Buttons_Arrow,

  LoSc_FadeIn,
  LoSc_FadeOut,

  PopUps_In,
  PopUps_Out,
  PopUps_Buttons,
  PopUps_Info,

  HUD_Fx,
  HUD_ButtonPause,
  HUD_ButtonTransform,

  InGame_MusicDesert,
  InGame_MusicVulcan,
  InGame_MusicForest,
  InGame_CarTeleport,

  Obstacle_StoneMultipleHit,
  Obstacle_MetalMultipleHit,
  Obstacle_WoodMultipleHit,

  Obstacle_StoneSimpleHit,
  Obstacle_MetalSimpleHit,
  Obstacle_WoodSimpleHit,

  Obstacle_Explosion01,
  Obstacle_Explosion02,
  Obstacle_Explosion03,

  Counter_Start,

  Collectables_Coin,
  Collectables_Life,
  Collectables_Time,

  Collect_Artefact,
  Collect_Experience,

  /// <summary>
  /// These In and Out pairs run Truck, Gun, Heli, Drill at values 86 to 93, which is not
  /// TransformMode's Truck, Gun, Drill, Helicopter order.
  /// </summary>
  Truck_Transformation_TruckIn,
  Truck_Transformation_TruckOut,
  Truck_Transformation_GunIn,
  Truck_Transformation_GunOut,
  Truck_Transformation_HeliIn,
  Truck_Transformation_HeliOut,
  Truck_Transformation_DrillIn,
  Truck_Transformation_DrillOut,
  Truck_EngineTruck,
  Truck_EngineGun,
  Truck_EngineHeli,
  Truck_EngineDrill,
  Truck_GunShootIn,
  Truck_GunShootOut,
  Truck_GunShot01,
  Truck_GunShot02,
  Truck_GunShot03,
  Truck_Acceleration,  
  Truck_Land,
  Truck_MinigunRotating,
  Truck_MinigunLoop,
  /// <summary>
  /// LS_RotatePanel and U1_Music sit at 107 and 108, apart from their prefix groups; values follow
  /// position, not prefix.
  /// </summary>
  LS_RotatePanel,
  U1_Music,
  VO_Story1,
  VO_Story2,
  VO_Story3,
  VO_Story4,
  VO_Story5,
  VO_Story6,
  Cinematic_VO1,
  Cinematic_VO2,
  Cinematic_VO3,
  Cinematic_VO4,
  Cinematic_VO5,
  Cinematic_VO6,
  Cinematic_VO7,
  Cinematic_VO8,
  Cinematic_VO9,
  /// <summary>
  /// The menu transformation pairs take 124 to 131, in the same form order as the in-game pairs.
  /// </summary>
  Truck_MenuTransformation_TruckIn,
  Truck_MenuTransformation_TruckOut,
  Truck_MenuTransformation_GunIn,
  Truck_MenuTransformation_GunOut,
  Truck_MenuTransformation_HeliIn,
  Truck_MenuTransformation_HeliOut,
  Truck_MenuTransformation_DrillIn,
  Truck_MenuTransformation_DrillOut,
  MusicCinematic,

}
