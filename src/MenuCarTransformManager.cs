using UnityEngine;

public class MenuCarTransformManager : MonoBehaviour
{
    public static int currentTransform;

    public void StartTransform(int transform, bool instant) { throw new System.NotImplementedException(); }
    public void StartAutotransform() { throw new System.NotImplementedException(); }
    public void StopAutotransform() { throw new System.NotImplementedException(); }
}
