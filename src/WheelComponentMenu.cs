using UnityEngine;

public class WheelComponentMenu : MonoBehaviour
{
    public static void TriggerUpdateWheelEvent() { throw new System.NotImplementedException(); }
}
