/*
 * Wraps iTween so callers choose a tween by enum and pass plain arguments. Each MakeTween or
 * ValueTo overload packs its arguments into one iTween.Hash table and hands it to the matching
 * iTween method on the given object. Nothing is stored between calls. Among the overloads, the
 * colour overload sets no completion target, and the Vector3 value overload sets no completion
 * message at all.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns each call into one iTween call. The completion method is sent by name to onCompleteTarget,
/// or to the tweened object itself when no target is given.
/// </summary>
public class TweenManager : ITweenAnimation
{
    public void MakeTween(MoveTween tweenType, GameObject objToTween, float customX = 1f, float customY = 1f, float customZ = 1f, float customTime = 1f, iTween.EaseType easeType = iTween.EaseType.linear, bool isLocal = false, string OnCompleteMethod = "OnCompleteTween", GameObject onCompleteTarget = null, float customTweenDelay = 0f, string customTweenName = "")
    {
        // Every axis always goes into the hash, so an axis the caller leaves out is driven to 1
        // rather than kept. For example, MoveTo with only customX 5 sends the object to (5, 1, 1),
        // and RotateBy with all defaults adds a full turn on each axis.
        Hashtable args = iTween.Hash("x", customX, "y", customY, "z", customZ, "time", customTime,
            "easetype", easeType, "islocal", isLocal, "oncomplete", OnCompleteMethod,
            "oncompletetarget", onCompleteTarget != null ? onCompleteTarget : objToTween,
            "delay", customTweenDelay);
        // A MoveTween value with no case below starts no tween and sends no completion message.
        switch (tweenType)
        {
            case MoveTween.MoveTo:
                iTween.MoveTo(objToTween, args);
                break;
            case MoveTween.MoveFrom:
                iTween.MoveFrom(objToTween, args);
                break;
            case MoveTween.ScaleTo:
                iTween.ScaleTo(objToTween, args);
                break;
            case MoveTween.ScaleFrom:
                iTween.ScaleFrom(objToTween, args);
                break;
            case MoveTween.RotateTo:
                iTween.RotateTo(objToTween, args);
                break;
            case MoveTween.RotateFrom:
                iTween.RotateFrom(objToTween, args);
                break;
            case MoveTween.RotateBy:
                // iTween reads the amounts as fractions of a full turn: 0.25 is 90 degrees.
                iTween.RotateBy(objToTween, args);
                break;
        }
    }

    public void MakeTween(FadeTween tweenType, GameObject objToTween, float customAlpha = 1f, float customTime = 1f, iTween.EaseType easeType = iTween.EaseType.linear, string OnCompleteMethod = "OnCompleteTween", GameObject onCompleteTarget = null, float customTweenDelay = 0f, string customTweenName = "")
    {
        Hashtable args = iTween.Hash("alpha", customAlpha, "time", customTime, "easetype", easeType,
            "oncomplete", OnCompleteMethod, "oncompletetarget", onCompleteTarget != null ? onCompleteTarget : objToTween,
            "delay", customTweenDelay);
        // Any FadeTween other than FadeTo takes the FadeFrom branch, which sets customAlpha at
        // once and fades back to the current alpha.
        if (tweenType == FadeTween.FadeTo)
        {
            iTween.FadeTo(objToTween, args);
        }
        else
        {
            iTween.FadeFrom(objToTween, args);
        }
    }

    /// <summary>
    /// No oncompletetarget goes into this hash, so the completion message goes to objToTween
    /// itself; the ease type is passed by name as a string.
    /// </summary>
    public void MakeTween(Color customColor, ColorTween tweenType, GameObject objToTween = null, float customTime = 1, string easeType = "linear", string OnCompleteMethod = "OnCompleteColorTween", string name = "")
    {
        Hashtable args = iTween.Hash("color", customColor, "time", customTime, "easetype", easeType,
            "oncomplete", OnCompleteMethod);
        if (tweenType == ColorTween.ColorTo)
        {
            iTween.ColorTo(objToTween, args);
        }
        else
        {
            iTween.ColorFrom(objToTween, args);
        }
    }

    /// <summary>
    /// iTween sends onupdate to onUpdateTarget each frame with the current float between from and
    /// to, then sends the completion message. No ease type is passed here, so iTween's default ease
    /// applies.
    /// </summary>
    public void ValueTo(float from, float to, float time, string onupdate, GameObject onUpdateTarget, GameObject onCompleteTarget = null, string OnCompleteMethod = "OnCompleteTween")
    {
        iTween.ValueTo(onUpdateTarget, iTween.Hash("from", from, "to", to, "time", time,
            "onupdate", onupdate, "onupdatetarget", onUpdateTarget,
            "oncomplete", OnCompleteMethod, "oncompletetarget", onCompleteTarget != null ? onCompleteTarget : onUpdateTarget));
    }

    /// <summary>
    /// No oncomplete is set here, so nothing is told when this value tween ends; onupdate receives
    /// a Vector3 each frame.
    /// </summary>
    public void ValueTo(Vector3 from, Vector3 to, float time, string onupdate, GameObject onUpdateTarget)
    {
        iTween.ValueTo(onUpdateTarget, iTween.Hash("from", from, "to", to, "time", time,
            "onupdate", onupdate, "onupdatetarget", onUpdateTarget));
    }

    public void OnCompleteTween()
    {
        // Default completion callback: nothing to do.
    }
}
