using UnityEngine;

/// <summary>
/// Controller of the in-game interface; holds the interface objects its scene wires in.
/// </summary>
public class InGameInterfaceController : GenericInterfaceController
{
    public GameObject[] buttons = new GameObject[3];
    public GameObject[] buttonIcons = new GameObject[3];
    public Sprite[] buttonSprites;
    public Color change;
    public Color normal;
    public SpriteRenderer fireButtonIcon1;
    public SpriteRenderer fireButtonIcon2;
    public Sprite chopperIcon;
    public Sprite fireIcon;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject damageIndicator;
}
