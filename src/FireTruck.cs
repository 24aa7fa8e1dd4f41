using UnityEngine;

/// <summary>
/// The gun form: drives as the base form, and while fire is held the gun hits what is ahead of its
/// target finder.
/// </summary>
public class FireTruck : GenericCar
{
    protected override CarTransforms Form
    {
        get { return CarTransforms.Gun; }
    }

    public override void Move(UserInput input)
    {
        base.Move(input);
        if (input.fire)
        {
            Hit("FindTargetGun", 20f, 30f);
        }
    }
}
