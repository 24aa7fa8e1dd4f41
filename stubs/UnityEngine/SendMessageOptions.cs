// Stand-in for UnityEngine.SendMessageOptions (Unity 4 API): whether SendMessage must find a receiver.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
