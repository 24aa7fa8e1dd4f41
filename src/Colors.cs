/*
 * Four color slots, Color0 to Color3, implicitly numbered 0 to 3.
 */
using UnityEngine;

public enum Colors
{
  Color0,
  Color1,
  Color2,
  Color3,
}
