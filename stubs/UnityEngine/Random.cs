// Stand-in for UnityEngine.Random (Unity 4 API): a seedable source of random numbers.
namespace UnityEngine
{
    public sealed class Random
    {
        private static int currentSeed = System.Environment.TickCount;
        private static System.Random source = new System.Random(currentSeed);

        public static int seed
        {
            get { return currentSeed; }
            set
            {
                currentSeed = value;
                source = new System.Random(value);
            }
        }

        // 0..1, both ends included.
        public static float value
        {
            get { return (float)(source.Next(0, 16777217) / 16777216.0); }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = source.NextDouble() * System.Math.PI * 2.0;
                double radius = System.Math.Sqrt(source.NextDouble());
                return new Vector2((float)(System.Math.Cos(angle) * radius), (float)(System.Math.Sin(angle) * radius));
            }
        }

        // min included, max excluded; min when the range is empty.
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
