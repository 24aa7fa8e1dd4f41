/*
 * Switches the hardware cursor between two textures, and applies a texture only when it isn't
 * already the current one.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour, ICursor {


	// Use this for initialization
	void Start () 
    {
        SetDefaultCursor();

	}


    public Texture2D defaultCursor;
    public Texture2D hoverCursor;

    /// <summary>
    /// These flags start false, so the first call to either setter always applies its texture;
    /// afterwards the two flags stay opposite.
    /// </summary>
    bool hoverCursorActive;
    bool defaultCursorActive;

    public void SetDefaultCursor()
    {

        if (defaultCursorActive == false)
        {
            
            Cursor.SetCursor(defaultCursor, Vector2.zero, CursorMode.Auto);
            defaultCursorActive = true;
            hoverCursorActive = false;

        }
    }
    
    public void SetHoverCursor()
    {
        if (hoverCursorActive == false)
        {
            Cursor.SetCursor(hoverCursor, Vector2.zero, CursorMode.Auto);
            hoverCursorActive = true;
            defaultCursorActive = false;
        }
    }



}
