// Stand-in for UnityEngine.Animation, AnimationState and AnimationClip (Unity 4 API): legacy clips as timed states.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                return null;
            }
        }

        // Stand-in host API: a clip state (clips are engine content); the first becomes the default clip.
        public AnimationState AddState(string name, float length)
        {
            AnimationClip newClip = new AnimationClip();
            newClip.name = name;
            newClip.length = length;
            return AddClipState(newClip);
        }

        private AnimationState AddClipState(AnimationClip newClip)
        {
            AnimationState state = new AnimationState(newClip);
            states.Add(state);
            if (clip == null)
            {
                clip = newClip;
            }
            return state;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null)
            {
                return false;
            }
            foreach (AnimationState s in states)
            {
                if (s != target)
                {
                    s.enabled = false;
                    s.time = 0f;
                }
            }
            target.enabled = true;
            return true;
        }

        internal override void EngineStep(float deltaTime, float unscaledDeltaTime)
        {
            foreach (AnimationState s in states)
            {
                if (s.enabled)
                {
                    s.time += deltaTime * s.speed;
                    // Every state plays once and then stops. This stub has no wrap mode, so a clip
                    // that loops in Unity still ends here.
                    if (s.time >= s.length)
                    {
                        s.enabled = false;
                        s.time = 0f;
                    }
                }
            }
        }

        internal override void CopyFrom(Component original)
        {
            Animation o = (Animation)original;
            foreach (AnimationState s in o.states)
            {
                AddClipState(s.clip);
            }
            clip = o.clip;
        }
    }

    public class AnimationState
    {
        internal readonly AnimationClip clip;

        internal AnimationState(AnimationClip clip)
        {
            this.clip = clip;
            name = clip.name;
        }

        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public bool enabled { get; set; }

        public float length
        {
            get { return clip.length; }
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }
}
