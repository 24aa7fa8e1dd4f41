/*
 * Contract for a car that takes each UserInput through Move and raises its death, finish and
 * pickup events through its Trigger methods.
 */
using UnityEngine;

public interface ICar
{
  event CarIsDead onCarIsDead;
  event FinishReached onFinishReached;
  event ObjectColected onObjectColected;

  void Move( UserInput input );
  void TriggerCarIsDeadEvent();
  void TriggerFinishReachedEvent();
  void TriggerObjectColectedEvent(Colectables colectedObject);
  void TriggerLifeChangedEvent(float currentLife, bool up);
  void ApplyDamage(float damage);
  void InitializePositionForColectables();
}
