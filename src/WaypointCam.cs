/*
 * Collects the Transforms under this object into the static waypoints array that FlyCam follows,
 * and draws them as gizmos. GetComponentsInChildren includes this object's own Transform.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{
    /// <summary>
    /// A single shared array, so with several WaypointCam objects the last to fill it wins.
    /// </summary>
    public static UnityEngine.Transform[] waypoints;
    public Color WaypointsColor = new Color(1,0,0,1);
    public bool draw = true;

    void Awake()
    {
        waypoints = gameObject.GetComponentsInChildren<UnityEngine.Transform>();
    }

    void OnDrawGizmos()
    {
        if (draw)
        {
            // When draw is on, each gizmo pass refills the shared array, keeping it in step with
            // edited children.
            waypoints = gameObject.GetComponentsInChildren<UnityEngine.Transform>();

            foreach (UnityEngine.Transform item in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(item.position, 1f);
                Gizmos.color = WaypointsColor;
                // Each waypoint gets a solid sphere of radius 1 inside a wire sphere of radius 6.
                Gizmos.DrawWireSphere(item.position, 6);
            }
        }
    }
}
