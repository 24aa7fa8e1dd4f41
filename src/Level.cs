/*
 * Holds one level's saved state as a serializable record: its time, its lock and completion flags,
 * coin counts, replay count, a first-play flag and three parallel coordinate lists.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class Level
{
	public int levelTime;
	public bool levelLocked;
	public bool levelDone;
	public int totalCoins;
	public int remainingCoins;
	public int nrOfReplays;
	public bool firstPlay;
	public List<float> pozX = new List<float>();
	public List<float> pozY = new List<float>();
	public List<float> pozZ = new List<float>();

	public Level(int _levelNumber, int _levelTime, bool _levelLocked, bool _levelDone)
	{
		levelTime = _levelTime;
		levelLocked = _levelLocked;
		levelDone = _levelDone;
	}

	/// <summary>
	/// Chains to the shorter constructor for the time and flags, then sets the coin, replay and
	/// first-play fields; the coordinate lists start empty.
	/// </summary>
	public Level(int _levelNumber, int _levelTime, bool _levelLocked, bool _levelDone, int _totalCoins, int _remainingCoins, int _nrOfReplays, bool _firstPlay)
		: this(_levelNumber, _levelTime, _levelLocked, _levelDone)
	{
		totalCoins = _totalCoins;
		remainingCoins = _remainingCoins;
		nrOfReplays = _nrOfReplays;
		firstPlay = _firstPlay;
	}
}
