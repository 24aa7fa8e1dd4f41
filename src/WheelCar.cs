using UnityEngine;

/// <summary>
/// A car driven by its engine on four wheels: the engine's RPM climbs with the acceleration while
/// up is held (down reverses, nothing lets it fall back), the speed follows the RPM up to the top
/// speed, the wheels turn with it.
/// </summary>
public class WheelCar : GenericCar
{
    /// <summary>
    /// Speed for each RPM: 300 RPM drive at 15 a second.
    /// </summary>
    const float speedPerRPM = 0.05f;

    protected GameStatus gameStatus;
    protected CarUpgrade carUpgrade;
    protected WheelCarProperties engine;
    protected CarWheel wheelFL;
    protected CarWheel wheelFR;
    protected CarWheel wheelRL;
    protected CarWheel wheelRR;
    protected Rigidbody carRigidbody;
    protected Transform centerOfMass;

    /// <summary>
    /// The wheels and their colliders come from IntitializeWheels; the colliders' places now are
    /// the truck form's.
    /// </summary>
    public virtual void Start()
    {
        carRigidbody = GetComponent<Rigidbody>();
        centerOfMass = transform.FindChild("CenterOfMass");
        IntitializeWheels wheels = GetComponent<IntitializeWheels>();
        wheelFL = NewWheel(wheels.wheelsFL);
        wheelFR = NewWheel(wheels.wheelsFR);
        wheelRL = NewWheel(wheels.wheelsRL);
        wheelRR = NewWheel(wheels.wheelsRR);
        wheelFLPos = wheels.wheelsFLCollider.transform.localPosition;
        wheelFRPos = wheels.wheelsFRCollider.transform.localPosition;
        wheelRLPos = wheels.wheelsRLCollider.transform.localPosition;
        wheelRRPos = wheels.wheelsRRCollider.transform.localPosition;
    }

    CarWheel NewWheel(Transform wheel)
    {
        CarWheel carWheel = new CarWheel();
        carWheel.wheel = wheel;
        carWheel.dustParticleSystem = wheel.GetComponentInChildren<ParticleSystem>();
        return carWheel;
    }

    /// <summary>
    /// Nothing moves before the engine is built.
    /// </summary>
    public override void Move(UserInput input)
    {
        if (engine == null)
        {
            return;
        }
        float targetRPM = input.up ? engine.maxRPM : (input.down ? -engine.maxRPM / 2 : 0);
        engine.RPM = Mathf.MoveTowards(engine.RPM, targetRPM, engine.acceleration * Time.deltaTime);
        Drive(Mathf.Clamp(engine.RPM * speedPerRPM, -engine.maxSpeed, engine.maxSpeed));
        Tilt(input);
        foreach (CarWheel carWheel in new CarWheel[] { wheelFL, wheelFR, wheelRL, wheelRR })
        {
            carWheel.wheel.Rotate(0, 0, -engine.RPM * 6 * Time.deltaTime);
        }
    }
}
