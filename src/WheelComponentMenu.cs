using UnityEngine;

/// <summary>
/// Sits on each wheel of the menu truck; when TriggerUpdateWheelEvent fires, the menu truck's
/// TruckUpgradeCheck shows on this wheel the parts of the current upgrade.
/// </summary>
public class WheelComponentMenu : MonoBehaviour
{
    public static event WheelUpdate onUpdateWheel;

    public static void TriggerUpdateWheelEvent()
    {
        if (onUpdateWheel != null)
        {
            onUpdateWheel();
        }
    }

    void OnEnable()
    {
        onUpdateWheel += RefreshWheel;
    }

    void OnDisable()
    {
        onUpdateWheel -= RefreshWheel;
    }

    void RefreshWheel()
    {
        Singleton<MenuController>.Instance.truckUpgradesCheck.UpdateWheel(gameObject);
    }
}
