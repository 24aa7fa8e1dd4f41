// Stand-in for UnityEngine.Random (Unity 4 API): a source of random numbers.
namespace UnityEngine
{
    public sealed class Random
    {
        private static int currentSeed = System.Environment.TickCount;
        private static System.Random source = new System.Random(currentSeed);

        // min included, max excluded; min when the range is empty.
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }
    }
}
