/*
 * Holds one reading of driving buttons, form-switch requests and tilt, passed into Move.
 */
using UnityEngine;

[System.Serializable]
public class UserInput {

	public bool up;
	public bool down;
	public bool left;
	public bool right;
	public bool fire;

	public bool transform_truck;
	public bool transform_fireTruck;
	public bool transform_drill;
	public bool transform_chopper;

	public float tiltValue;
}
