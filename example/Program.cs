// Starts the game the way the engine would: the first scene's persistent objects, the blank
// placeholders start-up loads, then frames until the title scene has loaded.
using System;
using UnityEngine;

public static class FirstScene
{
    /// <summary>
    /// Builds the first scene: CameraManagerGlobal (GUICamera, PopupCamera) before GameManager with
    /// the settings its scene gives it and AllSounds, and the placeholders of the logo and the
    /// loading prefab.
    /// </summary>
    public static GameManager Build()
    {
        GameObject cameras = new GameObject("CameraManagerGlobal");
        cameras.AddComponent<CameraManagerGlobal>();
        Child(cameras, "GUICamera").AddComponent<Camera>();
        Child(cameras, "PopupCamera").AddComponent<Camera>();

        GameObject managers = new GameObject("GameManager");
        managers.AddComponent<AllSounds>();
        GameManager gameManager = managers.AddComponent<GameManager>();
        gameManager.multilanguage = true;
        gameManager.showLogo = true;
        gameManager.showVideo = true;
        gameManager.showTitleScreen = true;
        gameManager.titleScreenScene = SceneNames.TitleScreen;
        gameManager.menuToLoad = MenuInterfaces.TitleScreen;

        gameManager.logo = new GameObject("DeveloperLogo");
        Resources.Register("DeveloperLogo", gameManager.logo);
        Resources.Register("Loading/" + PopupNames.LoadingPrefab, LoadingPrefab());
        return gameManager;
    }

    /// <summary>
    /// The loading prefab: its animator covers the screen on StartAnimation and uncovers it on
    /// ReverseAnimation; the child Logo's animator runs LoadingLogo, LoadingLogoReverse, Idle.
    /// </summary>
    static GameObject LoadingPrefab()
    {
        GameObject loading = new GameObject(PopupNames.LoadingPrefab.ToString());
        loading.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("Idle")
            .State("Cover", 0.5f)
            .State("Uncover", 0.5f, "Idle")
            .Transition("Idle", "StartAnimation", "Cover")
            .Transition("Cover", "ReverseAnimation", "Uncover");

        Child(loading, "Logo").AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("Idle")
            .State("LoadingLogo", 0.5f, "LoadingLogoReverse")
            .State("LoadingLogoReverse", 0.5f, "Idle")
            .Transition("Idle", "StartAnimation", "LoadingLogo");

        Child(loading, "LoadingText").AddComponent<MeshRenderer>();
        return loading;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}

public static class Program
{
    public static int Main()
    {
        Engine.Reset();
        FirstScene.Build();

        string loaded = null;
        bool subscribed = false;
        bool done = Engine.RunUntil(() =>
        {
            if (!subscribed && GameManager.Instance != null && GameManager.Instance.GetAssetLoader() != null)
            {
                GameManager.Instance.GetAssetLoader().onInterfaceWasLoaded += name => loaded = name;
                subscribed = true;
            }
            return loaded != null;
        }, 60f);

        Console.WriteLine(done ? "Title scene loaded: " + Application.loadedLevelName + "; coins " + GameManager.Instance.GetGameStatus().GetTotalCoins()
                                 + "; daily sign-in popup due: " + GameManager.openSignUp
                               : "The title scene did not load.");
        return done ? 0 : 1;
    }
}
