/*
 * Holds one player's persisted settings and progress as a serializable set of fields, with the
 * constructor supplying the values for a fresh profile. The fields cover audio levels, the current
 * skin, coins, xp, language, quality, tutorial and popup flags, social and purchase flags, upgrade
 * tables, skin prices and a nested Pack → World → Level list. The constructor builds that list in
 * full: three packs of three worlds each, with levels numbered 1 to 36.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class SavedProperties
{
	public float musicVolume;
	public float fxVolume;

	public int currentSkin; //skin en uso
	#region Money
	public int coinsGlobal; //caldal de monedas acumuladas
	public int xpGlobal;	//xp acumulado

	#endregion Money
	public int currentNumber; //nivel actual
	public int language; 	//idioma seleccionado
	public int quality;		//calidad de jeugo seleccionada

	public bool showAds;      //mostrar anuncios

	#region Tutorial         
	public bool showCinematic; //mostrar cinematica
	public bool showAccTutorial;
	public bool showFireTutorial;
	public bool showChopperTutorial;
	public bool showTransformTutorial;
	public bool showSkinsPopup;
	public bool showUpgradesPopup;
	public bool showDrillTutorial;
	#endregion Tutorial
	public int propPowerCount, propTimeCount, propMaintainCount;
	public bool[] showStory;
	public bool fbLikeAvailable, fbShareAvailable, twitterAvailable;
	public bool neveShowRate; //save not to show the rate
	public bool buyGift1, buyGift2, buyGift3;
	public bool isVIP; // see if the customer has vip or not
	public bool isUnlockLevels; // bool to control the unlock chargeable levels feature
	public bool isFirstOpen; // to know if the game is opened for the first time


#region Upgrades
	public int[][][] carUpgrades;
	 
#endregion Upgrades

#region Skins

	public int[] carSkins;

#endregion Skins

	#region PACKS 

	public List<Pack> NewPacks;	

	#endregion PACKS 
	public SavedProperties ()//to set up the start values
	{
		// Fields the constructor does not touch keep C# defaults, for example 0 for coinsGlobal
		// and currentSkin, and false for neveShowRate, isVIP and showCinematic.
		musicVolume = 1f;
		fxVolume = 0.7f;
		language = -1;		
		quality = -1;		

		showAds = true;		
  		showAccTutorial = true; 
 		showFireTutorial = true;		
		showChopperTutorial = true;		
		showTransformTutorial = true;		
		showSkinsPopup = true;		
		showUpgradesPopup = true;		
		showDrillTutorial = true;	

		// The array has seven entries, all true, so any index into showStory must stay below 7.
		showStory = new bool[] {true,true,true,true,true,true,true};
		fbLikeAvailable = true;
		fbShareAvailable = true;
		isFirstOpen = true;


		// There are four outer entries, one per labelled upgrade kind. Each holds a one-element
		// zero row followed by two ten-element rows, so the outer index ranges 0–3, the middle
		// index 0–2, and the inner index 0 in the first row or 0–9 in the other two.
		carUpgrades = new int [4][][]
		{
			new int[][]{new int[1], new int[]{25,11,12,13,14,15,16,17,18,20}, new int[]{25,11,12,13,14,15,16,17,18,20}}, //indestructibil
				new int[][]{new int[1], new int[]{25,11,12,13,14,15,16,17,18,20}, new int[]{25,11,12,13,14,15,16,17,18,20}}, //speed
				new int[][]{new int[1], new int[]{15,11,12,13,14,15,16,17,18,20}, new int[]{20,11,12,13,14,15,16,17,18,20}}, //acr
				new int[][]{new int[1], new int[]{20,11,12,13,14,15,16,17,18,20}, new int[]{25,11,12,13,14,15,16,17,18,20}}, 			//jumpe
		};

		// There are sixteen skin entries, the first two at 0, so valid skin indices are 0–15.
		carSkins = new int[] { 0, 0, 10, 30, 30, 30, 40, 40, 40, 50, 50, 50, 50, 50, 50, 50 }; //cost al skins de masina

		#region Packs
		// Level numbers run from 1 to 36 without gaps. Pack one has 6 levels in worlds of two, and
		// packs two and three have 15 each in worlds of five.
		List<Pack> NewPacksLevels = new List<Pack>();

		List<World> packWorlds = new List<World>();								//pack uno
		List<Level> worldLevels = new List<Level>();
		// Only levels 1 and 2 use the eight-argument Level constructor; every later level passes
		// four arguments.
		worldLevels.Add(new Level(1, 1800, false, false, 0, 0, 0 , false));
		worldLevels.Add(new Level(2, 90, true, false, 0, 0, 0, false));
		// This is the only World built with locked false; all eight others pass true.
		packWorlds.Add(new World(worldLevels, false, false));//levels, done, locked
		packWorlds.Add(new World(new List<Level>() {	new Level(3, 70, true, false), 	new Level(4, 140, true, false)}, false, true));
		packWorlds.Add(new World(new List<Level>() {	new Level(5, 90, true, false), 	new Level(6, 110, true, false)}, false, true));
		// The first pack gets false as its last flag, while the two later packs pass true.
		NewPacksLevels.Add(new Pack(packWorlds, false, false));

		List<World> packWorlds2 = new List<World>();		//pack doi
		packWorlds2.Add(new World(new List<Level>() {	new Level(7, 55, true, false), 	new Level(8, 60, true, false) , new Level(9, 65, true, false) , new Level(10, 75, true, false) , new Level(11, 60, true, false) }, false, true));
		packWorlds2.Add(new World(new List<Level>() {	new Level(12, 55, true, false) , new Level(13, 40, true, false) , new Level(14, 40, true, false) , new Level(15, 40, true, false) , new Level(16, 55, true, false) }, false, true));
		packWorlds2.Add(new World(new List<Level>() {	new Level(17, 60, true, false) , new Level(18, 45, true, false) , new Level(19, 70, true, false) , new Level(20, 60, true, false) , new Level(21, 53, true, false) }, false, true));
		NewPacksLevels.Add(new Pack(packWorlds2, false, true));

		List<World> packWorlds3 = new List<World>();			//pack tree
		packWorlds3.Add(new World(new List<Level>() {	new Level(22, 75, true, false), 	new Level(23, 60, true, false) , new Level(24, 63, true, false) , new Level(25, 65, true, false) , new Level(26, 50, true, false) }, false, true));
		packWorlds3.Add(new World(new List<Level>() {	new Level(27, 80, true, false) , new Level(28, 80, true, false) , new Level(29, 52, true, false) , new Level(30, 55, true, false) , new Level(31, 50, true, false) }, false, true));
		packWorlds3.Add(new World(new List<Level>() {	new Level(32, 60, true, false) , new Level(33, 60, true, false) , new Level(34, 77, true, false) , new Level(35, 55, true, false) , new Level(36, 70, true, false) }, false, true));
		NewPacksLevels.Add(new Pack(packWorlds3, false, true));
		
		// The list is assigned only after all three packs are added, so NewPacks is never seen
		// half built.
		this.NewPacks = NewPacksLevels;	
		#endregion Packs

		
	}
}
