/*
 * Tutorial kinds; tutorial_none is 0, the default for unset fields.
 */
using UnityEngine;


public enum TutorialType
{
	tutorial_none,
	tutorial_run,
	tutorial_gun,
	tutorial_fire,
	tutorial_heli,
	tutorial_up,
	tutorial_drill

}
