using UnityEngine;

/// <summary>
/// The level's clock: counts the level's time down (or up) in game time, so it stands still while
/// the time scale is 0; shown as mm:ss.
/// </summary>
public class TimeManager : ITimer
{
    float startTime;
    float time;
    float runningSince;
    bool running;
    bool positive = true;

    public static string FormatTime(float timeInSeconds)
    {
        int seconds = Mathf.CeilToInt(timeInSeconds);
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }

    public float GetStartTime()
    {
        return startTime;
    }

    public void SetPositiveOrNegativeCounter(bool positive = true)
    {
        this.positive = positive;
    }

    /// <summary>
    /// A negative value gives the clock that many seconds more; a positive one takes them.
    /// </summary>
    public void UpdateTime(float value)
    {
        time -= value;
    }

    public void ResetTimer()
    {
        time = startTime;
        runningSince = Time.time;
    }

    public void StartTimer(float time)
    {
        startTime = time;
        running = true;
        ResetTimer();
    }

    public void PauseTimer()
    {
        time = GetFloatTime();
        running = false;
    }

    public void ResumeTimer()
    {
        runningSince = Time.time;
        running = true;
    }

    public void StopTimer()
    {
        PauseTimer();
    }

    /// <summary>
    /// A clock counting down stops at 0.
    /// </summary>
    public float GetFloatTime()
    {
        if (!running)
        {
            return time;
        }
        float elapsed = Time.time - runningSince;
        return positive ? time + elapsed : Mathf.Max(0, time - elapsed);
    }

    public string GetFormatedTime(float timeInSeconds = -1)
    {
        return FormatTime(timeInSeconds == -1 ? GetFloatTime() : timeInSeconds);
    }
}
