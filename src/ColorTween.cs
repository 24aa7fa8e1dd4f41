/*
 * Picks ColorTo or ColorFrom for ITweenAnimation's color MakeTween overload.
 */
using UnityEngine;

public enum ColorTween
{
  ColorTo,
  ColorFrom,
}
