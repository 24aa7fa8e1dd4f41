/*
 * Pause menu for a running level. On Start it calls the Android activity's Pause method, then the
 * base Start. Menu loads the Garage_Small scene, resets the time scale and asks GameManager for
 * the level-select interface. Resume only closes the popup, and restart reloads the current level
 * scene. Whichever way the popup goes away, DestroyPopup asks LevelController to resume with a
 * counter.
 */
using UnityEngine;
public class InGameMenuPopup : GenericPopup 
{
    public override void Start()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {  
 
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {  
  
				jo.Call ("Pause");  
 
			}  
 
		}  

        base.Start();
    }
    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);

        if(button.name == AllButtons.MenuButton_InGameMenuPopup.ToString())
        {
            loader.LoadNewScene(SceneNames.Garage_Small.ToString(), true , LoadingDirection.Default);
            // Time.timeScale is set back to 1 so the menu scene does not keep the scale the level
            // left.
            Time.timeScale = 1;
            GameManager.Instance.SetInterfaceToLoad(MenuInterfaces.LevelSelect);
            DisablePopup();
        }

        if(button.name == AllButtons.ResumeButton_InGameMenuPopup.ToString())
        {
            DisablePopup();
            ClosePopup(null);
        }

        if(button.name == AllButtons.RestartButton_InGameMenuPopup.ToString())
        {
            loader.LoadNewScene(GameStatus.currentLevel, true, LoadingDirection.Default);
            DisablePopup();
          
        }

       
    }
    public override void DestroyPopup ()
    {
        // Resuming happens here, before the base teardown, so it runs for every path that destroys
        // the popup.
        Singleton<LevelController>.Instance.ResumeGameWithCounter();
        base.DestroyPopup ();
    }
}
