/*
 * Generic cloud save and load for T, reporting load completion through an event.
 */
using UnityEngine;

public interface ICloudSave<T>
{
  event CloudLoadingDone onCloudLoadingDone;
  void TriggerCloudLoadingDoneEvent(LoadMessages errorMessage);
  void CloudSave(T dataToSave);
  T CloudLoad();
}
