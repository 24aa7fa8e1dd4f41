using UnityEngine;

public class TimeManager : ITimer
{
    public static string FormatTime(float timeInSeconds) { throw new System.NotImplementedException(); }
    public float GetStartTime() { throw new System.NotImplementedException(); }
    public void SetPositiveOrNegativeCounter(bool positive = true) { throw new System.NotImplementedException(); }
    public void UpdateTime(float value) { throw new System.NotImplementedException(); }
    public void ResetTimer() { throw new System.NotImplementedException(); }
    public void StartTimer(float time) { throw new System.NotImplementedException(); }
    public void PauseTimer() { throw new System.NotImplementedException(); }
    public void ResumeTimer() { throw new System.NotImplementedException(); }
    public void StopTimer() { throw new System.NotImplementedException(); }
    public float GetFloatTime() { throw new System.NotImplementedException(); }
    public string GetFormatedTime(float timeInSeconds = -1) { throw new System.NotImplementedException(); }
}
