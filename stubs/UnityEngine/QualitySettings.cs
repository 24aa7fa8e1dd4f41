// Stand-in for UnityEngine.QualitySettings (Unity 4 API): the current quality level among the default names.
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        private const int DefaultLevel = 3;
        private static int level = DefaultLevel;

        public static string[] names
        {
            get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }

        // Called by Engine.Reset.
        internal static void Reset()
        {
            level = DefaultLevel;
        }
    }
}
