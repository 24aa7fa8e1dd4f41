// Small working replacement for the Retro Printer typewriter (time based): types lines into the object's TextMesh, one character per delay.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RetroPrinterScriptBasic : MonoBehaviour
{
    public float delayPerCharacter = 0.05f;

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
            yield return new WaitForSeconds(delayPerCharacter);
            textMesh.text = fullText.Substring(0, i);
        }
        isWriting = false;
        writing = null;
    }
}
