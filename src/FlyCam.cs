/*
 * Flies this object through WaypointCam's shared waypoint loop each frame. It turns partly toward
 * the current waypoint and moves along its own facing. Once within magnitudeMax, it advances to
 * the next waypoint, wrapping to the first.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
    int currentWaypoint = 0;
    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
    public float magnitudeMax = 10f;

    void Update()
    {
        if (WaypointCam.waypoints.Length > 0)
        {
            Vector3 relativePos = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));
            Vector3 targetPosition = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z);
            Quaternion rot = Quaternion.LookRotation(targetPosition - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotateSpeed);

            Vector3 forward = transform.TransformDirection(Vector3.forward);

            // Motion follows the current facing rather than the target direction, so the path
            // curves while the turn catches up.
            transform.position += forward * moveSpeed * Time.deltaTime;

            // With magnitudeMax at 10, a waypoint 8 local units away counts as reached.
            if (relativePos.magnitude < magnitudeMax)
            {              
                currentWaypoint++;

                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }

        }

    }
}
