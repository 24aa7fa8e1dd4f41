using UnityEngine;

public class FireTruck : GenericCar
{
}
