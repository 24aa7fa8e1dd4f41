/*
 * Handles game-over button clicks after the base handling: the restart button loads the Level1
 * scene and the main-menu button loads the title screen.
 */
using UnityEngine;

public class GameOverView : GenericInterfaceView {
	
	public override void PerformClickActions(GameObject button) {
		base.PerformClickActions(button);
		if(button.name == AllButtons.RestartButton_GameOver.ToString()) {
			correspondingController.LoadNewScene(SceneNames.Level1.ToString(), true);
		}
		if(button.name == AllButtons.MainMenuButton_GameOver.ToString()) {
			correspondingController.LoadNewScene(SceneNames.TitleScreen.ToString(), true);
		}
	}
}
