// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject) and the game's host activity behind it: calls are only logged, and "Pay" answers unpaid (no callback ever comes).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string javaClassName;

        internal AndroidJavaObject(string className)
        {
            javaClassName = className;
        }

        // "currentActivity" gives the stand-in host activity; any other field gives default.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
            {
                return (FieldType)(object)new AndroidJavaObject(javaClassName + ".currentActivity");
            }
            return default(FieldType);
        }

        // Quit, Pause, GameFinish, MoreGames...: logged. Pay: logged as unpaid; the purchase callback never comes.
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "Pay")
            {
                Debug.Log("Android bridge: Pay " + string.Join(" ", args) + " (stand-in: unpaid)");
            }
            else
            {
                Debug.Log("Android bridge: " + methodName);
            }
        }

        // ShopControl and MoreGamesControl answer 0; anything else answers default.
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return default(ReturnType);
        }

        public void Dispose()
        {
        }
    }
}
