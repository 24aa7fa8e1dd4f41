/*
 * Car forms numbered 0 to 3, the same values as TransformMode's members.
 */
using UnityEngine;

public enum CarTransforms
{
  Truck = 0,
  Gun = 1,
  Drill = 2,
  Helicopter = 3
}
