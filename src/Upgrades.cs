/*
 * Two upgrade slots with explicit values 0 and 1.
 */
using UnityEngine;

public enum Upgrades
{
  Upgrade1 = 0,
  Upgrade2 = 1

}
