using UnityEngine;

public class Chopper : GenericCar
{
}
