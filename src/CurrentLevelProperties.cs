/*
 * Serializable holder for the current world, pack and level numbers.
 */
using UnityEngine;

[System.Serializable]
public class CurrentLevelProperties {
    public int currentWorld;
    public int currentPack;
    public int currentLevel;

    public CurrentLevelProperties() { }
}
