using UnityEngine;
using System.Collections;

/// <summary>
/// Switches a car between its forms (0 truck, 1 gun, 2 drill, 3 helicopter) through its Animator:
/// the old form's "&lt;Form&gt;Reverse" trigger takes it away, then the new form's "&lt;Form&gt;" trigger
/// brings it in, each waited to its end.
/// </summary>
public class TransformController : MonoBehaviour
{
    public static CarAnimationComplete onCarAnimationComplete;
    public static CarAnimationReverseComplete onCarAnimationReverseComplete;

    protected int currentForm;

    public static void TriggerCarAnimationCompleteEvent(int currentTransform)
    {
        if (onCarAnimationComplete != null)
        {
            onCarAnimationComplete(currentTransform);
        }
    }

    public static void TriggerCarAnimationReverseCompleteEvent(int currentTransform, int oldTransform)
    {
        if (onCarAnimationReverseComplete != null)
        {
            onCarAnimationReverseComplete(currentTransform, oldTransform);
        }
    }

    /// <summary>
    /// Shows the given form at once.
    /// </summary>
    public void InitializeTransformController(int currentTransform)
    {
        currentForm = currentTransform;
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().Play(((CarTransforms)currentForm).ToString());
        }
    }

    public void StartNewTransform(int newTransform, bool instant)
    {
        StartCoroutine(Transform(newTransform, instant));
    }

    IEnumerator Transform(int newTransform, bool instant)
    {
        int oldTransform = currentForm;
        if (!instant)
        {
            yield return StartCoroutine(PlayForm(((CarTransforms)oldTransform) + "Reverse"));
        }
        currentForm = newTransform;
        TriggerCarAnimationReverseCompleteEvent(newTransform, oldTransform);

        if (!instant)
        {
            yield return StartCoroutine(PlayForm(((CarTransforms)newTransform).ToString()));
        }
        TriggerCarAnimationCompleteEvent(newTransform);
    }

    IEnumerator PlayForm(string trigger)
    {
        Animator animator = GetComponent<Animator>();
        if (animator == null)
        {
            yield break;
        }
        animator.SetTrigger(trigger);
        // The trigger's state is waited for first: the animator takes it up only at its next step.
        do
        {
            yield return null;
        }
        while (!animator.GetCurrentAnimatorStateInfo(0).IsName(trigger));
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
        {
            yield return null;
        }
    }
}
