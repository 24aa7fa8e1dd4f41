/*
 * Scene identifiers; the six Pack0 levels take 8 to 13, after Credits at 7.
 */
using UnityEngine;

public enum SceneNames
{
  IntroCinematic,
  TitleScreen,
  MainScene,
  EmptyScene,
  Level1, 

  Garage_Small,
  TempMenu,
  Credits,

    Pack0_World0_Level0,
    Pack0_World0_Level1,
    Pack0_World1_Level0,
    Pack0_World1_Level1,
    Pack0_World2_Level0,
    Pack0_World2_Level1,
}
