// Stand-in for UnityEngine.QualitySettings (Unity 4 API): nothing is drawn here, so the quality level the game sets changes nothing.
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
        }
    }
}
