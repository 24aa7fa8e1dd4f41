/*
 * Shows the body meshes and wheels matching the stored upgrade, color and skin for car slots 0 to
 * 3 among this object's children, loading materials from Resources by composed paths. Start waits
 * for the game status, then applies it with gameCar true when the level name contains "World",
 * where unmatched meshes are destroyed. Otherwise gameCar is false: those meshes are only hidden
 * and the menu transform manager is set up. Chosen meshes get renamed, so each later call first
 * restores the names recorded on the first call. Slot 0's settings are kept for UpdateWheel, which
 * needs SetCarUpgrades to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TruckUpgradeCheck : MonoBehaviour {
	GameStatus gameStatus;
	public int upgrade;
	public int color;
	public int skin;
	bool firstRun;
	CarUpgrade TruckUpgrade;
	/// <summary>
	/// Child names as recorded on the first SetCarUpgrades call, indexed by child position.
	/// </summary>
	public List<string> initialNames = new List<string> ();
	
	void Start () {
		StartCoroutine(InitializeTruckUpgrades()); 
	}
	IEnumerator InitializeTruckUpgrades () {
		gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
		while (gameStatus == null) {
			gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
			yield return null;
		}
		if(Application.loadedLevelName.Contains("World")){
			SetCarUpgrades(true);
		} else {
			SetCarUpgrades(false);
		}
	}
	
	/// <summary>
	/// Optional arguments preview a choice: when _currentCar matches a slot, that slot's upgrade
	/// and color are replaced. A _currentSkin other than -1 is applied to every slot, not just
	/// _currentCar. Example: (false, 2, 1, 4) shows slot 2 at upgrade 1 with color 4 in the menu.
	/// </summary>
	public void SetCarUpgrades (bool gameCar ,int _currentCar = -1 , int _currentUpgrade = -1, int _currentColor = -1 , int _currentSkin = -1) {
		for (int i = 0 ; i < this.transform.childCount ; i ++)
		{
			// Names are restored by position, so this relies on the children keeping the order and
			// count they had on the first call. Effect objects and inactive children keep their
			// current names.
			if(firstRun == false){
				initialNames.Add(this.transform.GetChild(i).name);
			} else {
				if(this.transform.GetChild(i).gameObject.activeSelf && this.transform.GetChild(i).name.Contains("UpgradeTruckEffect") == false)
					this.transform.GetChild(i).name = initialNames[i];
			}
		}  
		CarUpgrade _gameStatusUpgrade = new CarUpgrade ();
		for (int i = 0 ; i < 4 ; i ++)
		{
			_gameStatusUpgrade = gameStatus.GetCarUpgrade (i);
			
			if(_currentCar == i){
				_gameStatusUpgrade.currentUpgrade = _currentUpgrade;
				_gameStatusUpgrade.currentColor = _currentColor;
			}
			if(_currentSkin != -1)
			{
				_gameStatusUpgrade.currentSkin = _currentSkin;		
			}
			// Slot 0's settings are the ones UpdateWheel reads later.
			if(i == 0)
			{
				TruckUpgrade = _gameStatusUpgrade;
			}
			for (int j = 0 ; j < this.transform.childCount ; j ++)
			{
				// A child belongs to slot i when its name contains that CarTransforms name. It is
				// the chosen mesh when its name also contains the upgrade number anywhere.
				if(this.transform.GetChild(j).name.Contains( ((CarTransforms)i).ToString()) )
				{
					if(this.transform.GetChild(j).name.Contains(_gameStatusUpgrade.currentUpgrade.ToString()))
					{
						if(this.transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials.Length > 1) {
							Material[] _currentMaterialArray = this.transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials;
							// Colors fold into four material variants: 0 gives 0, 1-3 give 1, 4-6
							// give 2, 7-9 give 3, and any other value falls back to 0. Example:
							// slot name X, upgrade 2 and color 5 load TruckUpgrades/X/X_U2_2 into
							// material slot 1, leaving slot 0 for the skin.
							int colorIndex = 0;
							if (_gameStatusUpgrade.currentColor == 0) {
								colorIndex = 0;
							} else if(_gameStatusUpgrade.currentColor == 1 || _gameStatusUpgrade.currentColor == 2 || _gameStatusUpgrade.currentColor == 3){
								colorIndex =  1;
							}else if(_gameStatusUpgrade.currentColor == 4 || _gameStatusUpgrade.currentColor == 5 || _gameStatusUpgrade.currentColor == 6){
								colorIndex =  2;
							}else if(_gameStatusUpgrade.currentColor == 7 || _gameStatusUpgrade.currentColor == 8 || _gameStatusUpgrade.currentColor == 9){
								colorIndex =  3;
							}
							string materialName ="TruckUpgrades/"+ ((CarTransforms)i).ToString()+"/"+((CarTransforms)i).ToString()+ "_U" + _gameStatusUpgrade.currentUpgrade +"_"+colorIndex;
							_currentMaterialArray[1] = Resources.Load<Material> (materialName);
							this.transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials =_currentMaterialArray;
						}
						this.transform.GetChild(j).gameObject.SetActive(true);
						// This rename is why the next call must restore names before matching.
						this.transform.GetChild(j).gameObject.name = "Body_Transformation0"+i;
					} else {
						// Non-chosen meshes of slot 0, and the first child, are never hidden here.
						// In game they are destroyed, which Unity defers to the end of the frame,
						// so childCount stays stable for the rest of this call.
						if(j != 0 && i != 0){
							if(gameCar){
								Object.Destroy(this.transform.GetChild(j).gameObject);
							} else {
								this.transform.GetChild(j).gameObject.SetActive(false);
							}
						}
					}
				}
				// Every child except the effect object needs a SkinnedMeshRenderer, and gets the
				// skin in material slot 0 whether or not it was chosen above.
				if(this.transform.GetChild(j).name.Contains("UpgradeTruckEffect")){
					continue;
				}
				Material[] _skinMaterialArray = this.transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials;

				string textureName = string.Empty;
				// Skins up to 9 are zero-padded: skin 3 loads Truck_Normal_Skin03, while skin 12
				// loads Truck_Normal_Skin12.
				if(_gameStatusUpgrade.currentSkin <= 9){
					textureName = "TruckUpgrades/Truck/Truck_Normal_Skin0"+_gameStatusUpgrade.currentSkin;
				} else {
					textureName = "TruckUpgrades/Truck/Truck_Normal_Skin"+_gameStatusUpgrade.currentSkin;
				}
				_skinMaterialArray[0] = Resources.Load<Material> (textureName);
				this.transform.GetChild(j).GetComponent<SkinnedMeshRenderer>().materials =_skinMaterialArray;
			}
			// Runs after slot 0's meshes are set. In game it finds the scene object named Wheels
			// and, under each wheel group, shows only children named for the current upgrade,
			// colored with the same four-variant mapping.
			if(i == 0) {
				this.transform.GetChild(0).gameObject.name = "Body_Transformation0"+i;
				if(gameCar){
					Transform wheels = GameObject.Find("Wheels").transform;
					for (int x = 0; x < wheels.childCount; x ++){
						for(int k = 0 ; k < wheels.GetChild(x).childCount ; k ++){
							
							if(wheels.GetChild(x).GetChild(k).name.Contains("Wheels_U"+ _gameStatusUpgrade.currentUpgrade)){
								wheels.GetChild(x).GetChild(k).gameObject.SetActive(true);
								int colorIndex =0;
								if (_gameStatusUpgrade.currentColor == 0) {
									colorIndex = 0;
								} else if(_gameStatusUpgrade.currentColor == 1 || _gameStatusUpgrade.currentColor == 2 || _gameStatusUpgrade.currentColor == 3){
									colorIndex =  1;
								}else if(_gameStatusUpgrade.currentColor == 4 || _gameStatusUpgrade.currentColor == 5 || _gameStatusUpgrade.currentColor == 6){
									colorIndex =  2;
								}else if(_gameStatusUpgrade.currentColor == 7 || _gameStatusUpgrade.currentColor == 8 || _gameStatusUpgrade.currentColor == 9){
									colorIndex =  3;
								}
								string materialName ="TruckUpgrades/Truck_Wheels/Truck_Wheels_U" + _gameStatusUpgrade.currentUpgrade +"_"+colorIndex;
								wheels.GetChild(x).GetChild(k).gameObject.renderer.material = Resources.Load<Material> (materialName);
								
							} else {
								wheels.GetChild(x).GetChild(k).gameObject.SetActive(false);
							}
						}
					}
				}
			}
		}	 
		// In the menu, the first call adds MenuCarTransformManager. Later calls instead
		// reinitialize this object's TransformController with the current menu transform.
		if(gameCar == false){
			if(!transform.gameObject.GetComponent<MenuCarTransformManager>()){
				transform.gameObject.AddComponent<MenuCarTransformManager>();
			} else {
				transform.gameObject.GetComponent<TransformController>().InitializeTransformController(MenuCarTransformManager.currentTransform);
			}
		}
		firstRun = true;
	}
	
	/// <summary>
	/// Uses the slot 0 settings saved by the last SetCarUpgrades. A child named for the current
	/// upgrade is shown and colored. Otherwise, while the menu shows the Helicopter form, only the
	/// matching Heli child stays on, and everything else is hidden.
	/// </summary>
	public void UpdateWheel (GameObject wheel) {
		for (int i = 0; i < wheel.transform.childCount; i ++){
			if(wheel.transform.GetChild(i).name.Contains("Wheels_U"+ TruckUpgrade.currentUpgrade)){
				wheel.transform.GetChild(i).gameObject.SetActive(true);
				int colorIndex =0;
				if (TruckUpgrade.currentColor == 0) {
					colorIndex = 0;
				} else if(TruckUpgrade.currentColor == 1 || TruckUpgrade.currentColor == 2 || TruckUpgrade.currentColor == 3){
					colorIndex =  1;
				}else if(TruckUpgrade.currentColor == 4 || TruckUpgrade.currentColor == 5 || TruckUpgrade.currentColor == 6){
					colorIndex =  2;
				}else if(TruckUpgrade.currentColor == 7 || TruckUpgrade.currentColor == 8 || TruckUpgrade.currentColor == 9){
					colorIndex =  3;
				}
				string materialName ="TruckUpgrades/Truck_Wheels/Truck_Wheels_U" + TruckUpgrade.currentUpgrade +"_"+colorIndex;
				wheel.transform.GetChild(i).gameObject.renderer.material = Resources.Load<Material> (materialName);
				
			} else if(MenuCarTransformManager.currentTransform == (int)CarTransforms.Helicopter ){
				if(wheel.transform.GetChild(i).name.Contains("Heli_U"+ TruckUpgrade.currentUpgrade)){
					wheel.transform.GetChild(i).gameObject.SetActive(true);
				} else {
					wheel.transform.GetChild(i).gameObject.SetActive(false);
				}
			} else {
				wheel.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
