using UnityEngine;

/// <summary>
/// Added by GameManager once the managers are running.
/// </summary>
public class UpdateManager : MonoBehaviour
{
}
