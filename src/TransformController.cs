using UnityEngine;

public class TransformController : MonoBehaviour
{
    public static CarAnimationComplete onCarAnimationComplete;
    public static CarAnimationReverseComplete onCarAnimationReverseComplete;

    public void StartNewTransform(int newTransform, bool instant) { throw new System.NotImplementedException(); }
    public void InitializeTransformController(int currentTransform) { throw new System.NotImplementedException(); }
}
