/*
 * Owns the AudioSources it adds to the camera object: one for music, a pool of effect sources
 * reused once they fall silent, and one for each special sound. InitializeSoundManager must run
 * before the play, stop and music volume methods, which use the camera object and music source it
 * sets up. Volumes are kept apart from the on/off switches, and MusicLevel and FxLevel combine the
 * two whenever a volume is applied. Music fades run as coroutines, and starting, stopping or
 * fading out the music first stops any fade still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the game's audio from sources on the camera object it is given: one music loop at a time,
/// one-shot effects, and special sounds that get an AudioSource of their own.
/// </summary>
public class SoundManager : MonoBehaviour, ISound
{
    GameObject cameraRef;
    AllSounds allSounds;
    float fxVolume;
    float musicVolume;
    /// <summary>
    /// Switching off sets the sources' volume to 0 but keeps the stored volume, so switching back
    /// on restores it.
    /// </summary>
    bool fxOn = true;
    bool musicOn = true;

    AudioSource musicSource;
    List<AudioSource> fxSources = new List<AudioSource>();
    List<SpecialSounds> specialSounds = new List<SpecialSounds>();

    const float fadeTime = 1f;

    public void InitializeSoundManager(GameObject _cameraRef, float _fxVolume, float _musicVolume, AllSounds _allSounds)
    {
        cameraRef = _cameraRef;
        fxVolume = _fxVolume;
        musicVolume = _musicVolume;
        allSounds = _allSounds;
        musicSource = cameraRef.AddComponent<AudioSource>();
    }

    public void SetMusicVolume(float adjustPercent)
    {
        // Applied at once unless music is off; a running fade-in also picks up the new level at
        // its next step.
        musicVolume = adjustPercent;
        musicSource.volume = MusicLevel();
    }

    public void SetFxVolume(float adjustPercent)
    {
        fxVolume = adjustPercent;
        ApplyFxVolume();
    }

    public float GetMusicVolume()
    {
        return musicVolume;
    }

    public float GetFxVolume()
    {
        return fxVolume;
    }

    public void ChangeFxState()
    {
        fxOn = !fxOn;
        ApplyFxVolume();
    }

    public void ChangeMusicState()
    {
        musicOn = !musicOn;
        musicSource.volume = MusicLevel();
    }

    /// <summary>
    /// The music already playing is kept; another one replaces it.
    /// </summary>
    public void AddLoopSound(SoundNames sound, bool _fadeIn = true, bool loop = true)
    {
        AudioClip clip = allSounds.GetSound(sound);
        // Asking for the clip already playing does nothing, so the music neither restarts nor
        // fades in again.
        if (musicSource.isPlaying && musicSource.clip == clip)
        {
            return;
        }

        // Stops a fade still running, such as a fade-out that would otherwise stop the new clip
        // when it ends.
        StopAllCoroutines();
        musicSource.clip = clip;
        musicSource.loop = loop;
        // With a fade the music starts silent, and Fade raises it to MusicLevel over fadeTime.
        musicSource.volume = _fadeIn ? 0 : MusicLevel();
        musicSource.Play();

        if (_fadeIn)
        {
            StartCoroutine(Fade(musicSource, false));
        }
    }

    public void AddFxSound(SoundNames _sound, bool loop = false)
    {
        // Reuses the first source that has finished; destroyed entries compare equal to null and
        // are skipped.
        AudioSource source = fxSources.Find(s => s != null && !s.isPlaying);
        if (source == null)
        {
            // A source is added only when every pooled one is busy, so the pool grows to the most
            // effects heard at once.
            source = cameraRef.AddComponent<AudioSource>();
            fxSources.Add(source);
        }

        source.clip = allSounds.GetSound(_sound);
        source.loop = loop;
        source.volume = FxLevel();
        source.Play();
    }

    /// <summary>
    /// A special sound keeps its AudioSource while it lives (Truck adds its engine again on each
    /// transform); a destroyed one is replaced.
    /// </summary>
    public void AddSpecialSound(SpecialSounds sound, bool loop = true)
    {
        // A destroyed source also compares equal to null, so it is replaced here.
        if (sound.audioSource == null)
        {
            sound.audioSource = cameraRef.AddComponent<AudioSource>();
        }
        sound.audioSource.clip = allSounds.GetSound(sound.name);
        sound.audioSource.loop = loop;
        sound.audioSource.volume = FxLevel();
        sound.audioSource.Play();
        // Registered once, however often it is replayed, so stopping and volume changes reach it.
        if (!specialSounds.Contains(sound))
        {
            specialSounds.Add(sound);
        }
    }

    public void StopSoundsWithFade()
    {
        StopAllCoroutines();
        // Only the music fades; effects and special sounds keep playing.
        StartCoroutine(Fade(musicSource, true));
    }

    public void StopAllSounds()
    {
        StopMusic();
        StopFxSounds();
        StopSpecialSounds();
    }

    public void StopFxSounds()
    {
        foreach (AudioSource source in fxSources)
        {
            if (source != null)
            {
                source.Stop();
            }
        }
    }

    public void StopMusic()
    {
        StopAllCoroutines();
        musicSource.Stop();
    }

    public void StopSpecialSounds()
    {
        foreach (SpecialSounds sound in specialSounds)
        {
            if (sound.audioSource != null)
            {
                sound.audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Unlike StopAllSounds, this removes the effect and special sources from the camera object and
    /// forgets them; the music source stays and is only stopped.
    /// </summary>
    public void DestroyAllSounds()
    {
        StopAllCoroutines();
        foreach (AudioSource source in fxSources)
        {
            Destroy(source);
        }
        foreach (SpecialSounds sound in specialSounds)
        {
            Destroy(sound.audioSource);
        }
        fxSources.Clear();
        specialSounds.Clear();
        musicSource.Stop();
    }

    /// <summary>
    /// Fades in to the music level as it is at each step (a volume set meanwhile is kept), or out
    /// to silence and stops.
    /// </summary>
    IEnumerator Fade(AudioSource source, bool fadeOut)
    {
        // Starts from the present volume, so a fade-out begun during a fade-in goes down from
        // where it had got to.
        float start = source.volume;
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            // Halfway through, t / fadeTime is 0.5, giving a volume midway between start and
            // target.
            source.volume = Mathf.Lerp(start, fadeOut ? 0 : MusicLevel(), t / fadeTime);
            yield return null;
        }
        // The loop ends with t just below fadeTime, so the target is set exactly here.
        source.volume = fadeOut ? 0 : MusicLevel();
        if (fadeOut)
        {
            source.Stop();
        }
    }

    float MusicLevel()
    {
        return musicOn ? musicVolume : 0;
    }

    float FxLevel()
    {
        return fxOn ? fxVolume : 0;
    }

    /// <summary>
    /// Music is left out; only effect and special sources follow fxVolume and fxOn.
    /// </summary>
    void ApplyFxVolume()
    {
        foreach (AudioSource source in fxSources)
        {
            if (source != null)
            {
                source.volume = FxLevel();
            }
        }
        foreach (SpecialSounds sound in specialSounds)
        {
            if (sound.audioSource != null)
            {
                sound.audioSource.volume = FxLevel();
            }
        }
    }
}
