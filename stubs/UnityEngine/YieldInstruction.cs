// Stand-in for UnityEngine.YieldInstruction and WaitForSeconds (Unity 4 API): what a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
