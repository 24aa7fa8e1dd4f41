/*
 * Axis choice for scaling: horizontal, vertical or both.
 */
using UnityEngine;

public enum ScaleType
  {
    Horizontal,
    Vertical,
    Both

  }
