/*
 * On-screen control keys, numbered 0 to 8 in declaration order.
 */
using UnityEngine;

public enum Keys
{
	up,
	down,
	left,
	right,
	fire,
	transformTruck,
	transformGun,
	transformDrill,
	Helicopter,
}
