/*
 * Shows and destroys a logo, with an event for animation completion.
 */
using UnityEngine;

public interface ILogo
{
   event LogoAnimationComplete onLogoAnimationComplete;
  void TriggerLogoAnimationCompleteEvent();

  void ShowLogo();
  void DestroyLogo();
}
