// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass): a Java class by name; see AndroidJavaObject for the stand-in host activity (answers unpaid).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
