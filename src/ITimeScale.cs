/*
 * Sets a custom time scale or restores the default one.
 */
using UnityEngine;

public interface ITimeScale
{
  void SetTimeScale(float timeScale);
  void SetDefaultTimeScale();
}
