using UnityEngine;
using System.Collections;

/// <summary>
/// The menu truck's TransformController. currentTransform is the truck the player has chosen; the
/// title screen shows the forms one after another until StopAutotransform.
/// </summary>
public class MenuCarTransformManager : TransformController
{
    public static int currentTransform;

    public float autotransformDelay = 3f;

    void Start()
    {
        InitializeTransformController(currentTransform);
    }

    public void StartTransform(int newTransform, bool instant)
    {
        StartNewTransform(newTransform, instant);
    }

    public void StartAutotransform()
    {
        StartCoroutine("Autotransform");
    }

    /// <summary>
    /// Ends the title screen's loop and brings back the chosen truck.
    /// </summary>
    public void StopAutotransform()
    {
        StopCoroutine("Autotransform");
        if (currentForm != currentTransform)
        {
            StartNewTransform(currentTransform, false);
        }
    }

    IEnumerator Autotransform()
    {
        while (true)
        {
            yield return new WaitForSeconds(autotransformDelay);
            StartNewTransform((currentForm + 1) % 4, false);
        }
    }
}
