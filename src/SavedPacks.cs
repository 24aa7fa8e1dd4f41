using System.Collections.Generic;
using System;

/// <summary>
/// The packs saved apart from SavedProperties: the fourth and fifth, locked at the start.
/// </summary>
[Serializable]
public class SavedPacks
{
	public List<Pack> NewPacks;

	public SavedPacks()
	{
		NewPacks = new List<Pack>();
		int levelNumber = 37;
		for (int p = 0; p < 2; p++)
		{
			List<World> packWorlds = new List<World>();
			for (int w = 0; w < 3; w++)
			{
				List<Level> levels = new List<Level>();
				for (int l = 0; l < 5; l++)
				{
					levels.Add(new Level(levelNumber++, 60, true, false));
				}
				packWorlds.Add(new World(levels, false, true));
			}
			NewPacks.Add(new Pack(packWorlds, false, true));
		}
	}
}
