// Stand-in for UnityEngine.Gizmos (Unity 4 API): editor drawing; nothing is drawn (OnDrawGizmos is an editor call, never sent here).
namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
