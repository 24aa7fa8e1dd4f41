using UnityEngine;

/// <summary>
/// One instance per type, reachable as Instance. Subclasses that hide Start are found on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }

    public void Start()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
