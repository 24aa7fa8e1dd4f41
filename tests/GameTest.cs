using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine with its own PlayerPrefs folder, and fails if a game
/// callback threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.SetDirectory(prefsFolder);
        GameManager.firstRun = false;
        GameManager.openSignUp = false;
        GameStatus.introIsPlaying = true;
        GameStatus.currentLevel = null;
    }

    public virtual void Dispose()
    {
        Exception thrown = Engine.LastException;
        Engine.Reset();
        if (Directory.Exists(prefsFolder))
        {
            Directory.Delete(prefsFolder, true);
        }
        Assert.Null(thrown);
    }

    protected static GameStatus Status
    {
        get { return GameManager.Instance.GetGameStatus(); }
    }

    /// <summary>
    /// Starts the game as the example does (settings may change the first scene's GameManager)
    /// and runs frames until the title scene has loaded.
    /// </summary>
    protected static GameManager StartGame(Action<GameManager> settings = null)
    {
        GameManager gameManager = FirstScene.Build();
        if (settings != null)
        {
            settings(gameManager);
        }
        string loaded = null;
        Engine.Frame();
        gameManager.GetAssetLoader().onInterfaceWasLoaded += name => loaded = name;
        Assert.True(Engine.RunUntil(() => loaded != null, 30f));
        return gameManager;
    }

    /// <summary>
    /// How many active objects bear the name (each one found is renamed for the next search, then
    /// named back).
    /// </summary>
    protected static int Count(string name)
    {
        List<GameObject> found = new List<GameObject>();
        for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
        {
            found.Add(go);
            go.name = "";
        }
        found.ForEach(go => go.name = name);
        return found.Count;
    }

    /// <summary>
    /// A new run of the game on the same PlayerPrefs, as after closing and opening it again.
    /// </summary>
    protected static GameManager RestartGame()
    {
        Engine.Reset();
        return StartGame();
    }
}
