/*
 * Menu screens for IMenuController; Null has value 0, the default of an unset field.
 */
using UnityEngine;

public enum MenuInterfaces
{  
  Null,  
  TitleScreen,
  Settings,  
  Upgrades1,
  Upgrades2,
  LevelSelect,
  NavigationBar,
  Upgrades2_Menu,
  Upgrades2_Preview,
  Skins,
  Shop,
  StartGame,
}
