/*
 * Starts a transition in a given LoadingDirection and continues it through a separate call.
 * Positive and negative completion are reported as distinct events.
 */
using UnityEngine;

public interface ILoadingAnimation
{
  event PositiveTransitionDone onPositiveTransitionDone;
  event NegativeTransitionDone onNegativeTransitionDone;

  void TriggerPositiveTransitionDoneEvent();
  void TriggerNegativeTransitionDoneEvent();
  void StartInterfaceTransition(LoadingDirection direction);
  void ContinueInterfaceTransition();

}
