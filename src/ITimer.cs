/*
 * Timer contract: pick the counting direction, then start, pause, resume and stop it, and read the
 * time as a float or as formatted text.
 */
using UnityEngine;

public interface ITimer
{
  void SetPositiveOrNegativeCounter(bool positive = true);
  void UpdateTime(float value);

  void ResetTimer();
  void StartTimer(float time);
  void PauseTimer();
  void ResumeTimer();
  void StopTimer();

  float GetFloatTime();
  string GetFormatedTime(float timeInSeconds = -1);

}
