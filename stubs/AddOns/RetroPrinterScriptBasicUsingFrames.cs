// Small working replacement for the Retro Printer typewriter (frame based): types lines into the object's TextMesh, one character per few frames.
using System.Collections;

public class RetroPrinterScriptBasicUsingFrames : RetroPrinterTyping
{
    public int framesPerCharacter = 2;

    protected override IEnumerable WaitBeforeCharacter()
    {
        for (int f = 0; f < framesPerCharacter; f++)
        {
            yield return null;
        }
    }
}
