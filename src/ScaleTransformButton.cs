using UnityEngine;

public class ScaleTransformButton : MonoBehaviour
{
    public void SetDefaultScale() { throw new System.NotImplementedException(); }
}
