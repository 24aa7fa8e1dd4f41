// Small working replacement for the Retro Printer typewriter (time based): types lines into the object's TextMesh, one character per delay.
// RetroPrinterTyping is the typing it shares with RetroPrinterScriptBasicUsingFrames; each printer gives its own wait.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RetroPrinterScriptBasic : RetroPrinterTyping
{
    public float delayPerCharacter = 0.05f;

    protected override IEnumerable WaitBeforeCharacter()
    {
        yield return new WaitForSeconds(delayPerCharacter);
    }
}

public abstract class RetroPrinterTyping : MonoBehaviour
{
    private Coroutine writing;

    // The lines, joined by "\n", replace the text; a new call replaces a running one.
    public void StartWriteText(List<string> lines)
    {
        if (writing != null)
        {
            StopCoroutine(writing);
        }
        writing = StartCoroutine(Write(string.Join("\n", lines)));
    }

    protected abstract IEnumerable WaitBeforeCharacter();

    private IEnumerator Write(string fullText)
    {
        TextMesh textMesh = GetComponent<TextMesh>();
        textMesh.text = "";
        for (int i = 1; i <= fullText.Length; i++)
        {
            foreach (object wait in WaitBeforeCharacter())
            {
                yield return wait;
            }
            textMesh.text = fullText.Substring(0, i);
        }
        writing = null;
    }
}
