using UnityEngine;

/// <summary>
/// One pack on the level select platform.
/// </summary>
[System.Serializable]
public class LevelSelectPack
{
    public GameObject text;
    public GameObject packText;
    public GameObject phaseNameText;
    public GameObject storyText;
    public GameObject storyText2;
    public Collider collider;
}
