// Stand-in for UnityEngine.Coroutine (Unity 4 API): a running coroutine; yielding it waits until it is done.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;

        // What the routine waits for after its last step.
        internal Coroutine waitFor;
        internal double resumeTime = double.NegativeInfinity;
        internal int waitFrame = int.MinValue;

        internal Coroutine()
        {
        }
    }
}
