/*
 * An end-of-game popup. Restart reloads the current level and menu loads the title screen, both
 * through the inherited loader with the default direction, and then the popup is disabled.
 */
using UnityEngine;

/// <summary>
/// In game game completed popUp.
/// </summary>
public class InGameGameCompletedPopUp : GenericPopup {
    
    public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);
		
		if(button.name == AllButtons.RestartButton_InGameGameCompletedPopup.ToString()){
			loader.LoadNewScene(GameStatus.currentLevel, true, LoadingDirection.Default);
			DisablePopup();
		}
		
		if(button.name == AllButtons.MenuButton_InGameGameCompletedPopup.ToString()){	
			loader.LoadNewScene(SceneNames.TitleScreen.ToString(), true, LoadingDirection.Default);
			DisablePopup();
		}
	}
}
