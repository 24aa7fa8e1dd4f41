/*
 * Move, scale and rotate tween kinds for ITweenAnimation.MakeTween, numbered 0 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public enum MoveTween
{
  MoveTo,
  ScaleTo,
  MoveFrom,
  ScaleFrom,
  RotateTo,
  RotateFrom,
  RotateBy
}
