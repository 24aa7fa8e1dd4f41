using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public void DestroyFireArrow() { throw new System.NotImplementedException(); }
    public void DestoryArrawUp() { throw new System.NotImplementedException(); }
}
