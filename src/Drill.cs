using UnityEngine;

/// <summary>
/// The drill form: drives slower, and while driving forward drills what is just ahead of its
/// target finder.
/// </summary>
public class Drill : GenericCar
{
    protected override CarTransforms Form
    {
        get { return CarTransforms.Drill; }
    }

    protected override float Speed
    {
        get { return 5f; }
    }

    public override void Move(UserInput input)
    {
        base.Move(input);
        if (input.up)
        {
            Hit("FindTargetDrill", 1.5f, 50f);
        }
    }
}
