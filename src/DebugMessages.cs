using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game log. With printToScreen on, the last lines are also drawn on screen by the component.
/// </summary>
public class DebugMessages : MonoBehaviour
{
    public static bool printToScreen;
    static List<string> lines = new List<string>();

    public static void Write(object message)
    {
        Debug.Log(message);
        if (printToScreen)
        {
            lines.Add(message.ToString());
            if (lines.Count > 10)
            {
                lines.RemoveAt(0);
            }
        }
    }

    void OnGUI()
    {
        for (int i = 0; i < lines.Count; i++)
        {
            GUI.Label(new Rect(10, 10 + i * 20, Screen.width - 20, 20), lines[i]);
        }
    }
}
