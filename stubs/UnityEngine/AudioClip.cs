// Stand-in for UnityEngine.AudioClip (Unity 4 API): a named sound of some length (placeholders last 0 s).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        // Stand-in host API: a clip of a given length.
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }
}
