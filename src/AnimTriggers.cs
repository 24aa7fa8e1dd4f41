/*
 * Names the triggers IMenuController.StartAnimation accepts, numbered from StartCar at 0 to
 * ReverseAnimationShop at 18.
 */
using UnityEngine;

public enum AnimTriggers
{
  StartCar,
  StartCarReverse,  
  StartCarReverse0,  
  StartProjector,
  StartProjectorReverse,
  StartReverseCylinder2,
  StartSelectedLevel,
  ReverseCylinder2,
  ReversePopUp,
  Play,  
  StartIntro,
  StartTitleScreen,
  StartIntroReverse,
  StartSettings,
  StartUpgrades1,
  StartUpgrades2,
  StartLevelSelect,
  StartShop,  
  ReverseAnimationShop,
}
