using UnityEngine;

/// <summary>
/// One world of the current pack on the level select platform, with its level slots.
/// </summary>
[System.Serializable]
public class LevelSelectWorld
{
    public GameObject titleText;
    public GameObject bg;
    public GameObject[] levels;
    public GameObject[] texts;
    public GameObject[] locked;
    public GameObject[] done;
    public GameObject[] selected;
}
