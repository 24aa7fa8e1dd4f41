// Stand-in for UnityEngine.Sprite (Unity 4 API): a named image reference.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
