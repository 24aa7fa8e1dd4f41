using UnityEngine;

/// <summary>
/// The helicopter form: up and down fly forward and back, fire lifts it, else it sinks; it does not
/// tilt.
/// </summary>
public class Chopper : GenericCar
{
    const float lift = 5f;

    protected override CarTransforms Form
    {
        get { return CarTransforms.Helicopter; }
    }

    public override void Move(UserInput input)
    {
        Drive(((input.up ? 1f : 0f) - (input.down ? 1f : 0f)) * Speed);
        Vector3 velocity = rigidbody.velocity;
        velocity.y = input.fire ? lift : -lift;
        rigidbody.velocity = velocity;
    }
}
