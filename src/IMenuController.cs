/*
 * Menu navigation contract. LoadMenu swaps interfaces, by default with no wait and the reverse
 * animation on. It also tracks the current and last interface and starts AnimTriggers.
 */
using UnityEngine;

public interface IMenuController
{
	event MenuInterfaceWasLoaded onMenuInterfaceWasLoaded;
  void TriggerMenuInterfaceWasLoadedEvent(string currentInterface);

  void LoadMenu(MenuInterfaces menuInterface, GameObject interfaceToDestroy, float wait = 0f, bool needReverseAnimation = true);
  MenuInterfaces GetLastScene();
  void SetLastScene(MenuInterfaces _lastInterface);
  MenuInterfaces GetCurrentInterface();
  void StartAnimation(AnimTriggers trigger);
}
