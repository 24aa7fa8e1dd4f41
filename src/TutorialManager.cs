using UnityEngine;

/// <summary>
/// The level's tutorial arrows (prefab "Arrow/ArrowHolder_InGame"), each shown over an in-game
/// button: the fire tutorial's arrow and the helicopter's up arrow.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    GameObject fireArrow;
    GameObject upArrow;

    public void ShowFireArrow(string buttonName)
    {
        DestroyFireArrow();
        fireArrow = ShowArrow(buttonName);
    }

    public void ShowUpArrow()
    {
        DestoryArrawUp();
        upArrow = ShowArrow(AllButtons.FireButton_InGameInterface.ToString());
    }

    public void DestroyFireArrow()
    {
        if (fireArrow != null)
        {
            Destroy(fireArrow);
        }
    }

    public void DestoryArrawUp()
    {
        if (upArrow != null)
        {
            Destroy(upArrow);
        }
    }

    GameObject ShowArrow(string buttonName)
    {
        GameObject arrow = Instantiate(Resources.Load("Arrow/ArrowHolder_InGame")) as GameObject;
        arrow.transform.parent = GameObject.Find(buttonName).transform;
        arrow.transform.localPosition = Vector3.zero;
        return arrow;
    }
}
