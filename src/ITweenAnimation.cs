/*
 * Wraps iTween tweens behind one contract. The MakeTween overloads pick move, scale or rotate,
 * fade, or color through their enum argument. ValueTo drives a callback named by string on a
 * target object. OnCompleteTween is the completion method named by default in the move, fade and
 * float ValueTo signatures.
 */
using UnityEngine;

public interface ITweenAnimation
{
  void MakeTween(MoveTween tweenType, GameObject objToTween, float customX = 1f, float customY = 1f, 
    float customZ = 1f, float customTime = 1f, iTween.EaseType easeType = iTween.EaseType.linear, bool isLocal = false, string OnCompleteMethod = "OnCompleteTween", GameObject onCompleteTarget = null, float customTweenDelay = 0f, string customTweenName="");
  void MakeTween(FadeTween tweenType, GameObject objToTween, float customAlpha = 1f, float customTime = 1f, iTween.EaseType easeType = iTween.EaseType.linear, string OnCompleteMethod = "OnCompleteTween", GameObject onCompleteTarget = null, float customTweenDelay = 0f, string customTweenName="");
  /// <summary>
  /// Unlike the others, this overload takes its ease as a string, and its completion defaults to
  /// OnCompleteColorTween rather than OnCompleteTween.
  /// </summary>
  void MakeTween(Color customColor, ColorTween tweenType, GameObject objToTween = null, float customTime = 1, string easeType = "linear", string OnCompleteMethod = "OnCompleteColorTween", string name="");
  void ValueTo(float from, float to, float time, string onupdate, GameObject onUpdateTarget, GameObject onCompleteTarget = null, string OnCompleteMethod = "OnCompleteTween");
  /// <summary>
  /// The Vector3 form has no completion target or method parameters.
  /// </summary>
  void ValueTo(Vector3 from, Vector3 to, float time, string onupdate, GameObject onUpdateTarget);
  void OnCompleteTween();
}
