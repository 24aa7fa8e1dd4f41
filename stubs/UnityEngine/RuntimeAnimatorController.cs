// Stand-in for UnityEngine.RuntimeAnimatorController (Unity 4 API): the controller asset described in code: timed states and trigger transitions.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal sealed class StateInfo
        {
            internal float length = 1f;
            internal string next;
        }

        internal sealed class TransitionInfo
        {
            internal string from;
            internal string trigger;
            internal string to;
        }

        internal readonly string defaultState;
        internal readonly Dictionary<string, StateInfo> states = new Dictionary<string, StateInfo>();
        internal readonly List<TransitionInfo> transitions = new List<TransitionInfo>();

        /// <summary>
        /// Unity offers no public constructor or builders here, controllers being editor assets;
        /// this stub assembles one in code from timed states and trigger transitions.
        /// </summary>
        public RuntimeAnimatorController(string defaultState)
        {
            this.defaultState = defaultState;
        }

        public RuntimeAnimatorController State(string name, float length, string next = null)
        {
            StateInfo state = new StateInfo();
            state.length = length;
            state.next = next;
            states[name] = state;
            return this;
        }

        public RuntimeAnimatorController Transition(string from, string trigger, string to)
        {
            TransitionInfo transition = new TransitionInfo();
            transition.from = from;
            transition.trigger = trigger;
            transition.to = to;
            transitions.Add(transition);
            return this;
        }

        internal StateInfo GetState(string name)
        {
            StateInfo state;
            return states.TryGetValue(name, out state) ? state : new StateInfo();
        }
    }
}
