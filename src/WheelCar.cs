using UnityEngine;

public class WheelCar : GenericCar
{
    protected GameStatus gameStatus;
    protected CarUpgrade carUpgrade;
    protected WheelCarProperties engine;
    protected CarWheel wheelFL;
    protected CarWheel wheelFR;
    protected CarWheel wheelRL;
    protected CarWheel wheelRR;
    protected Rigidbody carRigidbody;
    protected Transform centerOfMass;
}
