// Stand-in for UnityEngine.AudioClip (Unity 4 API): a named sound (placeholders only, so its length is 0 s).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        public float length { get; private set; }
    }
}
