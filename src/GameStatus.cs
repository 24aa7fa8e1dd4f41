/*
 * Holds the player's progress in memory and maps it onto the two saved objects. LoadGameStatus
 * joins the packs of a SavedProperties and a SavedPacks into AllPacks. The methods below read and
 * change packs, worlds, levels, coins, XP, car upgrades and skins. SaveGameStatus writes the packs
 * back into both objects and passes them to the save manager. A cursor of pack, world and level
 * indices (currentLevelProperties) is set by DetermineLastPlayableLevel, SetCurrentLevel and
 * UnlockNextLevel and read by the level accessors. LoadGameStatus has to run first, since most of
 * the rest read savedProperties or index AllPacks.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameStatus {
    public bool gameDone;
	public static string currentLevel;
    /// <summary>
    /// Also holds coins, XP, skin prices, tutorial and story flags and the car upgrade table
    /// indexed [car][upgrade][color].
    /// </summary>
    public SavedProperties savedProperties;

    public SavedPacks savedPacks;

	/// <summary>
	/// Indices into AllPacks[pack].worlds[world].levels[level]; most level accessors use them
	/// without range checks.
	/// </summary>
	public CurrentLevelProperties currentLevelProperties = new CurrentLevelProperties();
	public bool showPack = true;
    public bool showStory = true;
    /// <summary>
    /// LoadGameStatus fills this with savedProperties.NewPacks first and then savedPacks.NewPacks,
    /// and SaveGameStatus relies on that order.
    /// </summary>
    public List<Pack> AllPacks = new List<Pack>();
    public static bool introIsPlaying=true;
	
    public void LoadGameStatus(SavedProperties savedItems,SavedPacks savedPackItems)
    {
        // Clearing first keeps a second load from appending the packs twice.
        AllPacks.Clear();
        savedProperties = savedItems;
        savedPacks = savedPackItems;
        for (int i = 0; i < savedProperties.NewPacks.Count; i++)
        {
            AllPacks.Add(savedProperties.NewPacks[i]);
        }
        for (int i = 0; i < savedPacks.NewPacks.Count; i++)
        {
            AllPacks.Add(savedPacks.NewPacks[i]);
        }
    }

    public void SaveGameStatus()
    {
        // Fixed indices follow the load order: packs 0 to 2 go back to savedProperties and packs 3
        // and 4 to savedPacks. AllPacks therefore needs at least five entries, and the two
        // NewPacks lists need three and two.
        savedProperties.NewPacks[0] = AllPacks[0];
        savedProperties.NewPacks[1] = AllPacks[1];
        savedProperties.NewPacks[2] = AllPacks[2];

        savedPacks.NewPacks[0] = AllPacks[3];
        savedPacks.NewPacks[1] = AllPacks[4];
        
        GameManager.Instance.GetSaveManager().Save(savedProperties);
        GameManager.Instance.GetSaveManager().Save(savedPacks);
    }

	
    /// <summary>
    /// Takes the first unlocked, unfinished pack, then the first such world in it, then the first
    /// such level in that world. A scan that finds nothing leaves that cursor index at its previous
    /// value.
    /// </summary>
    public CurrentLevelProperties DetermineLastPlayableLevel()
    {
        for (int j = 0; j < AllPacks.Count; j++)
        {
            if (AllPacks[j].locked == false && AllPacks[j].done == false)
            {
                currentLevelProperties.currentPack = j;
                break;
            }
        }
        for (int i = 0; i < AllPacks[currentLevelProperties.currentPack].worlds.Count; i++)
        {
            if (AllPacks[currentLevelProperties.currentPack].worlds[i].locked == false && AllPacks[currentLevelProperties.currentPack].worlds[i].done == false)
            {
                currentLevelProperties.currentWorld = i;
                break;
            }
        }
        for (int i = 0; i < AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels.Count; i++)
        {
            if (AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[i].levelLocked == false && AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[i].levelDone == false)
            {
                currentLevelProperties.currentLevel = i;
                break;
            }
        }
		return currentLevelProperties;	
		
    }

    public void SetCurrentLevel(int _currentPack, int _currentWorld, int _currentLevel)
    {
        currentLevelProperties.currentWorld = _currentWorld;
        currentLevelProperties.currentPack = _currentPack;
        currentLevelProperties.currentLevel = _currentLevel;
    }
    /// <summary>
    /// If the cursor is null, it is recreated at pack 0, world 0, level 0, so callers never get
    /// null.
    /// </summary>
    public CurrentLevelProperties GetCurretnLevelProperties()
    {
		if(currentLevelProperties == null)
		{
			currentLevelProperties= new CurrentLevelProperties();
			currentLevelProperties.currentLevel=0;
			currentLevelProperties.currentWorld=0;	
			currentLevelProperties.currentPack=0;
			Debug.Log("aaaaa"+currentLevelProperties);
		}
        return currentLevelProperties;
    }


    /// <summary>
    /// Scans rows from the last upgrade backwards, and colors within each row from the last
    /// backwards, stopping at the first 0, the value SetCarUpgrade writes. For rows
    /// [[0,0],[0,50],[80,90]], row 2 has no 0 and row 1 hits 0 at color 0, giving upgrade 1, color
    /// 0. With no 0 anywhere, both stay 0.
    /// </summary>
    public CarUpgrade GetCarUpgrade(int car)
    {
        CarUpgrade carUpgrade = new CarUpgrade();
        int nextUpgrade = 0;
		int lastColor = 0;
        bool found = false;

        for (int i =  savedProperties.carUpgrades[car].Length-1; i >= 0 ; i--)
        {
            for (int j = savedProperties.carUpgrades[car][i].Length - 1; j >= 0; j--)
            {
                if (savedProperties.carUpgrades[car][i][j] == 0)
                {
                    nextUpgrade = i;
					lastColor = j;
                    found = true;
                    break;
                }
            }
            // The inner break leaves only the color loop; this stops the row loop too.
            if (found)
            {
                break;
            }
        }
        carUpgrade.currentUpgrade = nextUpgrade;
		carUpgrade.currentColor = lastColor;
        carUpgrade.currentSkin = savedProperties.currentSkin;
        return carUpgrade;
    }

    public void SetCarUpgrade(int currentCar,int currentUpgrade,int currentColor)
    {
        // Writing 0 marks the upgrade as taken, and the change is saved at once.
        savedProperties.carUpgrades[currentCar][currentUpgrade][currentColor] = 0;
        SaveGameStatus();

    }
    public int[] GetAvailableSkins()
    {
        return savedProperties.carSkins;
    }
    /// <summary>
    /// Marks the chosen skin's price 0, as BuySkin does; an index outside carSkins changes only
    /// currentSkin. Nothing is saved here.
    /// </summary>
    public void SetCurrentSkin(int skin)
    {
        savedProperties.currentSkin = skin;
        for (int i = 0; i < savedProperties.carSkins.Length; i++)
        {
            if (i == skin)
            {
                savedProperties.carSkins[i] = 0;
            }
        }
    }



    /// <summary>
    /// A price of 0 is what GetSkinPrice then reports and isAllSkinsUnLock counts as owned. An
    /// out-of-range index changes nothing, and saving is left to the caller.
    /// </summary>
    public void BuySkin(int skin)
    {
        for (int i = 0; i < savedProperties.carSkins.Length; i++)
        {
            if (i == skin)
            {
                savedProperties.carSkins[i] = 0;
            }
        }
    }
    public int GetCurrentSkin()
    {
        return savedProperties.currentSkin;
    }

    public Pack GetPack(int currentPack)
    {
        return AllPacks[currentPack];
    }

    public World GetWorld(int currentPack, int currentWorld)
    {
        return AllPacks[currentPack].worlds[currentWorld];
    }

    public Level GetLevel(int currentPack, int currentWorld, int currentLevel)
    {
        return AllPacks[currentPack].worlds[currentWorld].levels[currentLevel];
    }
    public bool IsFirstPlay(CurrentLevelProperties currentLevelProperties)
    {
        return AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].firstPlay;
    }
    public void SetFirstPlay(CurrentLevelProperties currentLevelProperties)
    {
        AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].firstPlay = true;
    }
    public bool LevelIsDone(CurrentLevelProperties currentLevelProperties)
    {
        return AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].levelDone;
    }
    public void IncreaseReplays(CurrentLevelProperties currentLevelProperties)
    {
        AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].nrOfReplays++;
    }
    public int GetNumberOfReplays()
    {
        return AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].nrOfReplays;
    }

    /// <summary>
    /// A null cursor falls back to the first level of the first pack without recreating the cursor.
    /// </summary>
    public Level GetLevel()
    {
        if (currentLevelProperties == null)
        {
            return AllPacks[0].worlds[0].levels[0];
        }
        else
        {
            return AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel];
        }
    }
	
	public int GetTotalCoins()
    {
        return savedProperties.coinsGlobal;
    }
    /// <summary>
    /// The balance is not checked: the subtraction stands even below 0, and the error log is the
    /// only signal, so callers compare with GetTotalCoins first.
    /// </summary>
    public void BuyWithCoins(int nrOfCoins)
    {        
        savedProperties.coinsGlobal -= nrOfCoins;
        if (savedProperties.coinsGlobal < 0)
        {
            Debug.LogError("You should check for available coins before u buy something");
        }
    }
    public void ReceiveCoins(int nrOfCoins)
    {       
        savedProperties.coinsGlobal += nrOfCoins;
    }
    public int GetTotalXP()
    {
        return savedProperties.xpGlobal;
    }
    public void AddTotalXP(int totalXp)
    {
        savedProperties.xpGlobal += totalXp;
    }
    public void AddTotalCoins(int totalCoins)
    {
        savedProperties.coinsGlobal += totalCoins;
    }
    /// <summary>
    /// Returns the price while the upgrade is not taken, and 0 once SetCarUpgrade has marked it.
    /// </summary>
    public int getUpgradePrice(int currentCar,int currentUpgrade,int currentColor)
    {        
        return savedProperties.carUpgrades[currentCar][currentUpgrade][currentColor];
    }

    public int GetSkinPrice(int currentSkin)
    {
        return savedProperties.carSkins[currentSkin];
    }
    public string GetSkinName(int currentSkin)
    {

        return GameManager.Instance.GetTextmanager().GetText(TextIds.skinName_id.ToString());
    }

    /// <summary>
    /// The key is built from digits, e.g. car 1, upgrade 2 gives truckUpgrade12_id. Color 1 appends
    /// the level1_id text and 2, since colors are shown counting from 1, while color 0 gets the
    /// plain upgrade text.
    /// </summary>
    public string GetUpgradeText(int currentCar,int currentUpgrade,int currentColor)
    {        
        if (currentColor != 0)
        {
            return GameManager.Instance.GetTextmanager().GetText("truckUpgrade" + currentCar + currentUpgrade + "_id") + " " + GameManager.Instance.GetTextmanager().GetText(TextIds.level1_id.ToString()) + " " +( currentColor + 1);
        }
        else
        {
            return GameManager.Instance.GetTextmanager().GetText("truckUpgrade" + currentCar + currentUpgrade + "_id");
        }
    }

    /// <summary>
    /// Zips pozX, pozY and pozZ into points; the count comes from pozX, so the other two must be at
    /// least as long.
    /// </summary>
    public List<Vector3> GetCoinsPosition(CurrentLevelProperties level)
    {
        List<Vector3> allCoins = new List<Vector3>();
        for (int i = 0; i < AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozX.Count; i++)
        {
            allCoins.Add(new Vector3(AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozX[i], AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozY[i], AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozZ[i]));
        }
        return allCoins;
    }
    public void SetTotalCoins(CurrentLevelProperties level, int totalCoins)
    {
        AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].totalCoins = totalCoins;
    }
    /// <summary>
    /// Stores the caller's lists themselves rather than copies, and takes remainingCoins from _pozX
    /// alone; saves immediately.
    /// </summary>
    public void SetRemainingCoinsPosition(CurrentLevelProperties level, List<float> _pozX, List<float> _pozY, List<float> _pozZ)
    {
        AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].remainingCoins = _pozX.Count;
        AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozX = _pozX;
        AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozY = _pozY;
        AllPacks[level.currentPack].worlds[level.currentWorld].levels[level.currentLevel].pozZ = _pozZ;
        SaveGameStatus();
    }

    /// <summary>
    /// Marks the cursor's level done and moves the cursor on, unlocking what it lands on. At the
    /// end of world 0 or 1 it opens level 0 of the next world. At the end of a later world, once
    /// every world of the pack is done, it marks the pack done and opens the next pack, or sets
    /// gameDone after the last. Changes stay in memory until SaveGameStatus.
    /// </summary>
    public void UnlockNextLevel()
    {

        AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].levelDone = true;
        currentLevelProperties.currentLevel++;        
        // Example: in a world of 5 levels, finishing level 4 makes the index 5, which fails this
        // test and falls to the world change.
        if (currentLevelProperties.currentLevel < AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels.Count)
        {
            AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].levelLocked = false;
            
        }
        else
        {
            if (currentLevelProperties.currentWorld == 0)
            {
                
                // The level is reset before indexing so level 0 of world 1 gets unlocked, and the
                // world index moves last because the lines between still need the finished world.
                currentLevelProperties.currentLevel = 0;
                AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].done = true;			
                AllPacks[currentLevelProperties.currentPack].worlds[1].locked = false;
                AllPacks[currentLevelProperties.currentPack].worlds[1].levels[currentLevelProperties.currentLevel].levelLocked = false;
                currentLevelProperties.currentWorld += 1;    
			
            }
            else if (currentLevelProperties.currentWorld == 1)
            {

                currentLevelProperties.currentLevel = 0;
                AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].done = true;
                AllPacks[currentLevelProperties.currentPack].worlds[2].locked = false;
                AllPacks[currentLevelProperties.currentPack].worlds[2].levels[currentLevelProperties.currentLevel].levelLocked = false;
                currentLevelProperties.currentWorld += 1;  
               
            }
            else
            {
                
                // If another world of the pack is still open, the cursor stays at level 0 of the
                // world just finished.
                currentLevelProperties.currentLevel = 0;
                AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].done = true;
                bool allWorldsDone = true;
                for (int i = 0; i < AllPacks[currentLevelProperties.currentPack].worlds.Count; i++)
                {
                    if (AllPacks[currentLevelProperties.currentPack].worlds[i].done == false)
                    {
                        allWorldsDone = false;
                        break;
                    }
                }
                
                if (allWorldsDone)
                {                    
                    Debug.Log("Pack done");
					showPack = true;
					// World and level go to 0 before the pack changes, so the unlock lines below
					// open world 0, level 0 of the next pack.
					currentLevelProperties.currentLevel=0;
					currentLevelProperties.currentWorld=0;				
					
                    AllPacks[currentLevelProperties.currentPack].done = true;
                    if (currentLevelProperties.currentPack < AllPacks.Count - 1)
                    {
                        currentLevelProperties.currentPack += 1;

                        // The saved flags are indexed by pack, so showStory is set only the first
                        // time each pack is reached.
                        if (savedProperties.showStory[currentLevelProperties.currentPack] == true)
                        {
                            savedProperties.showStory[currentLevelProperties.currentPack] = false;
                            showStory = true;
                        }
                        
                        AllPacks[currentLevelProperties.currentPack].locked = false;
                        


                        AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].locked = false;
                        AllPacks[currentLevelProperties.currentPack].worlds[currentLevelProperties.currentWorld].levels[currentLevelProperties.currentLevel].levelLocked = false;

                    }
                    else
                    {
                        Debug.Log("game done");
                        gameDone = true;
                    
                    }
                }

            }
        }
        Debug.Log("unlock AFTERpack " + currentLevelProperties.currentPack + " world " + currentLevelProperties.currentWorld + " level " + currentLevelProperties.currentLevel);
    }
   
   


   /// <summary>
   /// Opens every pack, world and level, and marks every pack except index 0 as done. It then turns
   /// off the tutorial flags and the first pack's story and saves.
   /// </summary>
   public void UnLockAll()
   {
       for (int i = 0; i < AllPacks.Count; i++)
       {
           Pack pack = AllPacks[i];
           if(i!=0)
            pack.done = true;
           pack.locked = false;
           for (int j = 0; j < pack.worlds.Count; j++)
           {
               World world = pack.worlds[j];
               world.locked = false;
               for (int k = 0; k < world.levels.Count; k++)
               {
                   Level lvl = world.levels[k];
                 	lvl.levelLocked = false;
               }
           }
       }
       savedProperties.showChopperTutorial = false;
       savedProperties.showAccTutorial = false;
       savedProperties.showDrillTutorial = false;
       savedProperties.showFireTutorial = false;
       savedProperties.showStory[0] = false;
       GameManager.Instance.GetGameStatus().SaveGameStatus();
   }
   /// <summary>
   /// Like UnLockAll but for one pack, leaving its done flag as it is.
   /// </summary>
   public void UnLockCurrentPackage(int package)
   {
       Pack pack = AllPacks[package];
       pack.locked = false;
       for (int j = 0; j < pack.worlds.Count; j++)
       {
           World world = pack.worlds[j];
           world.locked = false;
           for (int k = 0; k < world.levels.Count; k++)
           {
               Level lvl = world.levels[k];
               lvl.levelLocked = false;
           }
       }
       savedProperties.showChopperTutorial = false;
       savedProperties.showAccTutorial = false;
       savedProperties.showDrillTutorial = false;
       savedProperties.showFireTutorial = false;
       savedProperties.showStory[0] = false;
       GameManager.Instance.GetGameStatus().SaveGameStatus();
   }
   
   /// <summary>
   /// UnlockNextLevel sets this flag on finishing a pack, and UnLockAll sets it for every pack but
   /// the first.
   /// </summary>
   public bool isAllUnLock(int current)
   {
       Pack pack = AllPacks[current];
       return pack.done;
   }
   
    public void AllLevelUpgrade(int currentCar)
    {
        for (int i = savedProperties.carUpgrades[currentCar].Length - 1; i >= 0; i--)
        {
            for (int j = savedProperties.carUpgrades[currentCar][i].Length - 1; j >= 0; j--)
            {
                savedProperties.carUpgrades[currentCar][i][j]=0;
                
            }
        }
        GameManager.Instance.GetGameStatus().SaveGameStatus();
    }

    /// <summary>
    /// True only if every entry is 0, and also for an empty table; the break leaves only the inner
    /// loop, but later rows cannot turn the result back to true.
    /// </summary>
    public bool isMaxByCurrentCar(int currentCar)
    {
        bool isMax = true;
        for (int i = savedProperties.carUpgrades[currentCar].Length - 1; i >= 0; i--)
        {
            for (int j = savedProperties.carUpgrades[currentCar][i].Length-1 ; j >=0 ; j--)
            {                
                if (savedProperties.carUpgrades[currentCar][i][j] != 0)
                {
                    isMax = false;
                    break;
                }
            }
        }
        return isMax;
    }
  public void AllLevelSkins()
    {
        for (int i = 0; i < savedProperties.carSkins.Length; i++)
        {
            savedProperties.carSkins[i] = 0;
        }
        GameManager.Instance.GetGameStatus().SaveGameStatus();
    }

    /// <summary>
    /// An empty carSkins array also gives true.
    /// </summary>
    public bool isAllSkinsUnLock()
    {
        bool isAllUnlock = true;
        for (int i = 0; i < savedProperties.carSkins.Length; i++)
        {
            if (savedProperties.carSkins[i] != 0)
            {
                isAllUnlock = false;
                break;
            }
        }

        return isAllUnlock;
    }
}
