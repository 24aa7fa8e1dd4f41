/*
 * Loads GUI interfaces, scenes and popups. Each of its three events has a Trigger method that
 * raises it. LoadNewScene takes a plain scene string, while LoadInterfaceInNewScene takes a
 * SceneNames value. LoadPopup takes a parent GameObject, the same kind of value PopupWasClosed
 * hands to its handlers.
 */
using UnityEngine;

public interface ILoader
{
	event MiddleTransitionReached onMiddleTransitionReached;
  event InterfaceWasLoaded onInterfaceWasLoaded;
  event PopupWasClosed onPopupWasClosed;

	void TriggerMiddleTransitionReachedEvent();
  void TriggerInterfaceWasLoadedEvent(string currentInterface);
  void TriggerPopupWasClosedEvent(GameObject parent);
  void LoadNewInterface(GUIInterfaceNames interfaceName, GameObject interfaceToDestroy, bool autotransition, LoadingDirection direction);
  void LoadNewScene(string sceneName, bool autotransition, LoadingDirection direction);
  void LoadInterfaceInNewScene(SceneNames sceneName, GUIInterfaceNames interfaceName, bool autotransition, LoadingDirection direction);
  void LoadPopup(string popupName, GameObject parent);
}
