/*
 * On-screen transform buttons, valued 0 to 3 like TransformMode's forms.
 */
using UnityEngine;

  public enum TransformButtons
  {
    TruckButton = 0,
    GunButton = 1,
    DrillButton = 2,
    HelicopterButton = 3
  }
