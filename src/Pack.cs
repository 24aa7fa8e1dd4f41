/*
 * A pack's worlds and its done and locked flags, serializable for saving.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class Pack
{
	public bool done;
	public bool locked;
	public List<World> worlds = new List<World>();

	public Pack(List<World> _worlds, bool _done, bool _locked)
	{
		worlds = _worlds;
		done = _done;
		locked = _locked;
	}
}
