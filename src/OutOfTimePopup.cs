/*
 * Popup shown when a level's time runs out. Start logs the total coins. Clicks reuse the
 * level-completed button names to restart the level, load the next scene, or call WatchVideo.
 * OnPurchased resumes the level through Resume.
 */
using UnityEngine;

public class OutOfTimePopup : GenericPopup 
{

    public TextMesh continueText;
    public TextMesh explainText;
    public TextMesh videoText;
    public TextMesh videoExplainText;
    public override void Start()
    {
        
		base.Start();

        DebugMessages.Write(Singleton<GameManager>.Instance.GetGameStatus().GetTotalCoins());
	}

    void OnAdWatched(int amount)
    {
        

    }

	public override void PerformClickActions(GameObject button)
	{
		base.PerformClickActions(button);

		if (button.name == AllButtons.RestartButton_InGameLevelCompletedPopup.ToString())
		{
			loader.LoadNewScene(GameStatus.currentLevel, true, LoadingDirection.Default);
			ClosePopup(null);
			DisablePopup();
		}

		if (button.name == AllButtons.MenuButton_InGameLevelCompletedPopup.ToString())
		{
			Singleton<LevelController>.Instance.LoadNextGameScene();
			ClosePopup(null);
			DisablePopup();
		}

        if (button.name == AllButtons.WatchVideo_InGameLevelCompletedPopup.ToString())
        {
            WatchVideo();
        }
    }
    public void WatchVideo()
    {
    }
    private void Resume()
    {
        // Parent is pointed at LevelController's in-game interface, and the level is resumed,
        // before DisablePopup and ClosePopup run.
        parent = Singleton<LevelController>.Instance.inGameInterfaceGo;
        Singleton<LevelController>.Instance.ResumeOutOfTime();
        DisablePopup();
        ClosePopup(null);
    }

   
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// The paycode is not inspected; any call resumes the level.
    /// </summary>
    public void OnPurchased(string paycode)
    {
        Resume();
    }


    
}
