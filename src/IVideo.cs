/*
 * Shows and destroys a video, with an event on completion.
 */
using UnityEngine;

public interface IVideo
{
  event VideoComplete onVideoComplete;
  void TriggerVideoCompleteEvent();

  void ShowVideo();
  void DestroyVideo();
}
