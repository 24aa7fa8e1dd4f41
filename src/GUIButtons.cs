/*
 * Declares the delegate types behind the events in these interfaces, covering button and touch
 * input, car state, loading, transitions and popups. Each one only fixes a handler signature. All
 * of them return void, so raising an event just notifies its subscribers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using AnimationOrTween;

public delegate void ButtonDown( GameObject button );
public delegate void ButtonHover( GameObject button );
public delegate void ButtonPressed( GameObject button );
public delegate void ButtonUp( GameObject button );
public delegate void CarAnimationComplete( int currentTransform );
/// <summary>
/// Gets both the new and the previous transform index, whereas CarAnimationComplete gets only the
/// current one.
/// </summary>
public delegate void CarAnimationReverseComplete( int currentTransform, int oldTransform );
public delegate void CarIsDead();
public delegate void CarScriptChanged(GenericCar currentCar);
/// <summary>
/// The load outcome arrives as LoadMessages, SUCCESS or ERROR.
/// </summary>
public delegate void CloudLoadingDone( LoadMessages errorMessage );
public delegate void FinishReached();
public delegate void InterfaceWasLoaded(string currentInterface);
public delegate void LifeChanged(float currentLife, bool up);
public delegate void LoadingDone(LoadMessages errorMessage);
public delegate void LogoAnimationComplete();
public delegate void MenuInterfaceWasLoaded(string currentInterface);
public delegate void MiddleTransitionReached();
public delegate void NegativeTransitionDone();
public delegate void NextTransform(TransformMode transformMode);
public delegate void NextTutorial();
public delegate void ObjectColected(Colectables colectedObject);
public delegate void PopupWasClosed(GameObject parent);
public delegate void PositiveTransitionDone();
public delegate void ScreenControllPressed( Keys key );
public delegate void ScreenControllReleased( Keys key );
public delegate void ScreenControllClicked( Keys key );
public delegate void ScreenTouch( Vector2 position );
public delegate void ScreenTouchEnded( Vector2 position );
/// <summary>
/// Unlike the other touch delegates, this one also passes a button GameObject.
/// </summary>
public delegate void ScreenTouchMoved ( Vector2 position, GameObject button );

public delegate void VideoComplete();
public delegate void WheelUpdate();
