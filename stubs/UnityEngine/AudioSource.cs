// Stand-in for UnityEngine.AudioSource (Unity 4 API): plays a clip for its length (at its pitch), or loops until stopped.
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private float sourceVolume = 1f;
        private bool playing;

        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }

        public float volume
        {
            get { return sourceVolume; }
            set { sourceVolume = Math.Max(0f, Math.Min(1f, value)); }
        }

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            playing = true;
            time = 0f;
        }

        public void Stop()
        {
            playing = false;
            time = 0f;
        }

        internal override void EngineEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        internal override void EngineDisable()
        {
            Stop();
        }

        // Sound runs in real time, whatever the time scale.
        internal override void EngineStep(float deltaTime, float unscaledDeltaTime)
        {
            // A negative pitch still moves time forward here; Unity plays the clip backwards.
            float step = unscaledDeltaTime * Math.Abs(pitch);
            if (!playing)
            {
                return;
            }
            if (clip == null)
            {
                Stop();
                return;
            }
            time += step;
            // Clips here have length 0, so a non-looping source stops on its first step, unlike a
            // real Unity clip.
            if (time >= clip.length)
            {
                if (!loop)
                {
                    Stop();
                }
                else
                {
                    time = clip.length > 0f ? time % clip.length : 0f;
                }
            }
        }

        internal override void CopyFrom(Component original)
        {
            AudioSource o = (AudioSource)original;
            clip = o.clip;
            volume = o.volume;
            pitch = o.pitch;
            loop = o.loop;
            playOnAwake = o.playOnAwake;
        }
    }
}
