/*
 * Car form carried by NextTransform, from Truck at 0 through Helicopter at 3.
 */
using UnityEngine;

  public enum TransformMode
  {
    Truck = 0,
    Gun = 1,
    Drill = 2,
    Helicopter = 3

  }
