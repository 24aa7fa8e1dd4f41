using UnityEngine;

/// <summary>
/// The truck's wheels, their parent and their colliders, as its prefab wires them.
/// </summary>
public class IntitializeWheels : MonoBehaviour
{
    public Transform wheelsParent;
    public Transform wheelsFL;
    public Transform wheelsFR;
    public Transform wheelsRL;
    public Transform wheelsRR;
    public Collider wheelsFLCollider;
    public Collider wheelsFRCollider;
    public Collider wheelsRLCollider;
    public Collider wheelsRRCollider;
}
