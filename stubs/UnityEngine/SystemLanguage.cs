// Stand-in for UnityEngine.SystemLanguage (Unity 4 API): the device languages the game tells apart (Unity's names and values).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34
    }
}
