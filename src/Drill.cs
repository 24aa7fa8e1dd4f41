using UnityEngine;

public class Drill : GenericCar
{
}
