/*
 * Generic local save and load for T, with a load-complete event.
 */
using UnityEngine;

public interface ISave<T>
{
  event LoadingDone onLoadingDone;
  void TriggerLoadingDoneEvent(LoadMessages errorMessage);
  void Save(T dataToSave);
  T Load();
}
