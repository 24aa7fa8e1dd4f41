/*
 * Interface ids for ILoader.LoadNewInterface; Empty has value 0.
 */
using UnityEngine;

public enum GUIInterfaceNames
{
  Empty,
  InGameInterface,
  GameOver,
  Instructions,  
}
