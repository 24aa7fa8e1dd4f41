using UnityEngine;

/// <summary>
/// One wheel of a WheelCar, with the dust it raises while driving.
/// </summary>
[System.Serializable]
public class CarWheel
{
    public Transform wheel;
    public ParticleSystem dustParticleSystem;
}
