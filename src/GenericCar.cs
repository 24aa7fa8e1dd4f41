using UnityEngine;

public class GenericCar : MonoBehaviour, ICar
{
    protected static float SpeedForTweenRoti;
    protected static Vector3 wheelFLPos;
    protected static Vector3 wheelFRPos;
    protected static Vector3 wheelRLPos;
    protected static Vector3 wheelRRPos;
    public static LifeChanged onLifeChanged;
    public static NextTransform onNextTransform;

    public event CarIsDead onCarIsDead;
    public event FinishReached onFinishReached;
    public event ObjectColected onObjectColected;

    public virtual void Start() { throw new System.NotImplementedException(); }
    public virtual void Move(UserInput input) { throw new System.NotImplementedException(); }
    public virtual void SetDamagePoint() { throw new System.NotImplementedException(); }
    public virtual void SetWheelsParent() { throw new System.NotImplementedException(); }
    public virtual void SetWheelsDrill() { throw new System.NotImplementedException(); }
    public void ChangeAnimation() { throw new System.NotImplementedException(); }
    public void TriggerCarIsDeadEvent() { throw new System.NotImplementedException(); }
    public void TriggerFinishReachedEvent() { throw new System.NotImplementedException(); }
    public void TriggerObjectColectedEvent(Colectables colectedObject) { throw new System.NotImplementedException(); }
    public void TriggerLifeChangedEvent(float currentLife, bool up) { throw new System.NotImplementedException(); }
    public void ApplyDamage(float damage) { throw new System.NotImplementedException(); }
    public void InitializePositionForColectables() { throw new System.NotImplementedException(); }
}
