/*
 * Checks the asset loader's transitions behind the loading screen. StartLoader starts the game and
 * hooks the loader's interface-loaded and middle-reached events into fields. It also registers a
 * MainScene whose builder records whether the LoadingPrefab clone existed at the moment of the
 * swap, and registers two interface prefabs. The tests request scene, interface and popup loads
 * and watch those fields and the clone, to check that content changes while covered and that the
 * cover is gone once the load is reported. One test also checks how the ad restart threshold is
 * redrawn.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// J5: scene and interface loads behind the loading screen, popups with their parent, the ad threshold.
/// </summary>
public class TransitionTests : StartupTest
{
    /// <summary>
    /// Filled by the loader's events and the MainScene builder. Tests clear loaded by hand before
    /// each load they measure.
    /// </summary>
    string loaded;
    bool middle;
    bool coveredAtSwap;

    ILoader StartLoader()
    {
        StartGame();
        ILoader loader = GameManager.Instance.GetAssetLoader();
        loader.onInterfaceWasLoaded += name => loaded = name;
        loader.onMiddleTransitionReached += () => middle = true;
        Engine.RegisterScene("MainScene", () =>
        {
            // Runs when MainScene is built, so this records whether the loading screen was up at
            // the swap.
            coveredAtSwap = GameObject.Find("LoadingPrefab(Clone)") != null;
            Make("SceneContent");
        });
        foreach (GUIInterfaceNames name in new[] { GUIInterfaceNames.InGameInterface, GUIInterfaceNames.GameOver })
        {
            Resources.Register("Interfaces/" + name, new GameObject(name.ToString()));
        }
        return loader;
    }

    [Fact]
    public void ScenesAndInterfacesAreSwappedBehindTheLoadingScreen()
    {
        ILoader loader = StartLoader();

        // With autotransition true the load runs straight through, so middle is expected to stay
        // false here.
        loader.LoadInterfaceInNewScene(SceneNames.MainScene, GUIInterfaceNames.InGameInterface, true, LoadingDirection.Default);
        Assert.True(Engine.RunUntil(() => loaded != null));
        Assert.Equal("InGameInterface", loaded);
        Assert.True(coveredAtSwap);
        Assert.NotNull(GameObject.Find("SceneContent"));
        GameObject inGame = GameObject.Find("InGameInterface");
        Assert.NotNull(inGame);
        Assert.Null(GameObject.Find("LoadingPrefab(Clone)"));
        Assert.False(middle);

        loaded = null;
        // The current interface is passed in to be replaced. One frame later the loading screen is
        // up while InGameInterface still exists; it is gone only once GameOver is reported.
        loader.LoadNewInterface(GUIInterfaceNames.GameOver, inGame, true, LoadingDirection.Default);
        Engine.Frame();
        Assert.NotNull(GameObject.Find("LoadingPrefab(Clone)"));
        Assert.NotNull(GameObject.Find("InGameInterface"));
        Assert.True(Engine.RunUntil(() => loaded != null));
        Assert.Equal("GameOver", loaded);
        Assert.Null(GameObject.Find("InGameInterface"));
        Assert.NotNull(GameObject.Find("GameOver"));
        Assert.Null(GameObject.Find("LoadingPrefab(Clone)"));
    }

    [Fact]
    public void WithoutAutotransitionTheLoadWaitsCoveredAtTheMiddle()
    {
        ILoader loader = StartLoader();
        loaded = null;
        LevelController.nrOfRestarts = 3;
        LevelController.restartsToShowAd = 3;

        // With autotransition false, the scene is swapped but the loading screen stays and nothing
        // is reported, even after 3 more seconds, until ContinueLevelTransition is called.
        loader.LoadNewScene("MainScene", false, LoadingDirection.Default);
        Assert.True(Engine.RunUntil(() => middle));
        Engine.RunFor(3f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("LoadingPrefab(Clone)"));
        Assert.Null(loaded);
        // The restart count reached the threshold: a new one of 1 or 2 is drawn.
        Assert.InRange(LevelController.restartsToShowAd, 1, 2);

        ((AssetsLoaderManager)loader).ContinueLevelTransition();
        // Continuing from the middle reports MainScene and removes the loading screen.
        Assert.True(Engine.RunUntil(() => loaded != null));
        Assert.Equal("MainScene", loaded);
        Assert.Null(GameObject.Find("LoadingPrefab(Clone)"));

        // Under the threshold it stays.
        LevelController.nrOfRestarts = 0;
        LevelController.restartsToShowAd = 5;
        loaded = null;
        // With nrOfRestarts 0 against a threshold of 5, the loads below are expected to leave the
        // threshold at 5.
        loader.LoadNewScene("MainScene", true, LoadingDirection.Default);
        Assert.True(Engine.RunUntil(() => loaded != null));
        Assert.Equal(5, LevelController.restartsToShowAd);
        // restartsToShowAd is static, so it is reset to keep it from reaching later tests.
        LevelController.restartsToShowAd = 0;
    }

    [Fact]
    public void APopupIsLoadedWithItsParentAndReportsItWhenClosed()
    {
        ILoader loader = StartLoader();
        // The popup prefab needs a GenericPopup so that the test can close it through ClosePopup.
        Resources.Register("Popups/Info_PopUp", new GameObject("Info").AddComponent<GenericPopup>().gameObject);
        GameObject screen = Make("Screen");
        Object closedFrom = null;
        bool callback = false;
        loader.onPopupWasClosed += parent => closedFrom = parent;

        // screen is passed as the popup's parent, and onPopupWasClosed is expected to report that
        // same object. Two frames are run after the load and again after the close.
        loader.LoadPopup(PopupNames.Info_PopUp.ToString(), screen);
        Engine.Frames(2);
        GameObject popup = GameObject.Find("Info_PopUp");
        Assert.NotNull(popup);
        popup.GetComponent<GenericPopup>().ClosePopup(() => callback = true);
        Engine.Frames(2);
        Assert.Null(GameObject.Find("Info_PopUp"));
        Assert.Same(screen, closedFrom);
        Assert.True(callback);
    }
}
