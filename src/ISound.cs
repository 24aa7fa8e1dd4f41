/*
 * Sound manager contract. InitializeSoundManager takes a camera object, fx and music volumes, and
 * the sound set. Loop, fx and special sounds default to looping true, false and true, and each
 * category can be stopped separately.
 */
using UnityEngine;

public interface ISound
{
  void InitializeSoundManager(GameObject _cameraRef, float _fxVolume, float _musicVolume, AllSounds _allSounds);
  void SetMusicVolume(float adjustPercent);
  void SetFxVolume(float adjustPercent);
  float GetMusicVolume();
  float GetFxVolume();
  void ChangeFxState();
  void ChangeMusicState();
  void AddLoopSound(SoundNames sound, bool _fadeIn = true, bool loop = true);
  void AddFxSound(SoundNames _sound, bool loop = false);
  void AddSpecialSound(SpecialSounds sound, bool loop = true);
  void StopSoundsWithFade();
  void StopAllSounds();
  void StopFxSounds();
  void StopMusic();
  void StopSpecialSounds();
  void DestroyAllSounds();

}
