// Stand-in for UnityEngine.Animator and AnimatorStateInfo (Unity 4 API): a state machine run by the stand-in RuntimeAnimatorController.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private RuntimeAnimatorController controller;
        private string state = "";
        private float stateTime;
        private readonly HashSet<string> triggers = new HashSet<string>();

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set
            {
                controller = value;
                Rewind();
            }
        }

        private void Rewind()
        {
            state = controller == null ? "" : controller.defaultState;
            stateTime = 0f;
        }

        public void SetTrigger(string name)
        {
            if (controller != null)
            {
                triggers.Add(name);
            }
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0f;
        }

        /// <summary>
        /// layerIndex is ignored: the stub keeps one layer, where Unity answers for the layer
        /// asked.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length = controller == null ? 1f : controller.GetState(state).length;
            return new AnimatorStateInfo(state, stateTime, length);
        }

        // Enabling (or activating) starts the controller over, with its triggers cleared, as Unity 4 does.
        internal override void EngineEnable()
        {
            triggers.Clear();
            Rewind();
        }

        internal override void EngineStep(float deltaTime, float unscaledDeltaTime)
        {
            if (controller == null)
            {
                return;
            }
            stateTime += deltaTime * speed;
            // A matching trigger switches state at once, with no blend time or exit time such as a
            // Unity transition may have, and only the first matching transition fires in a step.
            foreach (RuntimeAnimatorController.TransitionInfo t in controller.transitions)
            {
                if ((t.from == state || t.from == "Any") && triggers.Contains(t.trigger))
                {
                    triggers.Remove(t.trigger);
                    state = t.to;
                    stateTime = 0f;
                    return;
                }
            }
            RuntimeAnimatorController.StateInfo info = controller.GetState(state);
            if (info.next != null && stateTime >= info.length)
            {
                state = info.next;
                stateTime = 0f;
            }
        }

        internal override void CopyFrom(Component original)
        {
            Animator o = (Animator)original;
            speed = o.speed;
            runtimeAnimatorController = o.controller;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;
        private readonly float stateTime;
        private readonly float stateLength;

        internal AnimatorStateInfo(string name, float time, float length)
        {
            stateName = name;
            stateTime = time;
            stateLength = length;
        }

        public bool IsName(string name)
        {
            return name == stateName || name == "Base Layer." + stateName;
        }

        public float normalizedTime
        {
            get { return stateLength > 0f ? stateTime / stateLength : 0f; }
        }
    }
}
