/*
 * Picks fading to or from an alpha in ITweenAnimation.MakeTween.
 */
using UnityEngine;

public enum FadeTween
{
  FadeTo,
  FadeFrom,
}
