/// <summary>
/// A wheeled car's engine: acceleration, top speed and top RPM, and the RPM it is running at.
/// </summary>
public class WheelCarProperties
{
    public float acceleration;
    public float maxSpeed;
    public float maxRPM;
    public float RPM;

    public WheelCarProperties(float _acceleration, float _maxSpeed, float _maxRPM)
    {
        acceleration = _acceleration;
        maxSpeed = _maxSpeed;
        maxRPM = _maxRPM;
    }
}
