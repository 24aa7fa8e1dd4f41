// Small working replacement for the Retro Printer typewriter (frame based): types lines into the object's TextMesh, one character per few frames.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RetroPrinterScriptBasicUsingFrames : MonoBehaviour
{
    public int framesPerCharacter = 2;

    private Coroutine writing;

    public bool isWriting { get; private set; }

    // The lines, joined by "\n", replace the text; a new call replaces a running one.
    public void StartWriteText(List<string> lines)
    {
        if (writing != null)
        {
            StopCoroutine(writing);
        }
        writing = StartCoroutine(Write(string.Join("\n", lines)));
    }

    private IEnumerator Write(string fullText)
    {
        isWriting = true;
        TextMesh textMesh = GetComponent<TextMesh>();
        textMesh.text = "";
        for (int i = 1; i <= fullText.Length; i++)
        {
            for (int f = 0; f < framesPerCharacter; f++)
            {
                yield return null;
            }
            textMesh.text = fullText.Substring(0, i);
        }
        isWriting = false;
        writing = null;
    }
}
