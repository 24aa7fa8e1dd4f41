using UnityEngine;

public class UpgradeTexture : MonoBehaviour
{
    public void SetTexture(int car) { throw new System.NotImplementedException(); }
}
