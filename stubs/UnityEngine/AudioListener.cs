// Stand-in for UnityEngine.AudioListener (Unity 4 API): the ears of the scene; the master volume.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;

        internal static void Reset()
        {
            volume = 1f;
        }
    }
}
