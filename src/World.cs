/*
 * A serializable container for a list of Level entries plus done and locked flags, all set by its
 * constructor.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class World{

	public bool done;
	public bool locked;
	public List<Level> levels = new List<Level>();

	public World(List<Level>_levels, bool _done, bool _locked)
	{
		levels = _levels;
		done = _done;
		locked = _locked;
	}
}
