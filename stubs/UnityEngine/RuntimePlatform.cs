// Stand-in for UnityEngine.RuntimePlatform (Unity 4 API): the platforms the game and the stand-in name (Unity's values).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }
}
