/*
 * Each time the object is enabled, plays the Suspension_Trucks clip frozen at half its length.
 */
using UnityEngine;

public class WheelsUpdater : MonoBehaviour 
{	
	void OnEnable()
	{
        gameObject.animation.Play();
        gameObject.animation["Suspension_Trucks"].speed = 0;
        gameObject.animation["Suspension_Trucks"].time = gameObject.animation["Suspension_Trucks"].length / 10 * 5;
	}
}
