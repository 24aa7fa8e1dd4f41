using UnityEngine;

/// <summary>
/// The picture of one of a car's two upgrades on the upgrades panel; upgrade (1 or 2) is the slot
/// the panel gives it.
/// </summary>
public class UpgradeTexture : MonoBehaviour
{
    public int upgrade;

    /// <summary>
    /// Shows the picture of this slot's upgrade for the given car, e.g. car 2 in slot 1 loads
    /// "UpgradeTextures/Drill_U1".
    /// </summary>
    public void SetTexture(int car)
    {
        renderer.material.mainTexture = Resources.Load<Texture>("UpgradeTextures/" + (CarTransforms)car + "_U" + upgrade);
    }
}
