using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static string State(string name)
    {
        AnimatorStateInfo info = GameObject.Find(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        foreach (string s in System.Enum.GetNames(typeof(AnimTriggers)))
        {
            if (info.IsName(s)) return s;
        }
        return "?";
    }

    [Fact]
    public void Explore()
    {
        PlayerPrefs.SetInt("firstgame", 1);
        MenuScene.Register();
        StartGame();
        GameManager.openSignUp = false;
        System.Console.WriteLine("CAM " + State("MenuCamera") + " PLAT " + State("RoundPlatform"));
        Engine.RunFor(1.5f);
        System.Console.WriteLine("CAM " + State("MenuCamera") + " PLAT " + State("RoundPlatform"));
        MenuScene.Click("PlayButton_TitleScreen");
        Engine.RunFor(1.1f);
        System.Console.WriteLine("CAM " + State("MenuCamera") + " PLAT " + State("RoundPlatform"));
        Assert.NotNull(GameObject.Find("Upgrades1"));
        Assert.Null(GameObject.Find("TitleScreen"));
        Assert.NotNull(GameObject.Find("NavigationBar(Clone)"));
        Engine.RunFor(1.5f);
        MenuScene.Click("BackButton_Menu");
        Engine.RunFor(2.5f);
        Assert.NotNull(GameObject.Find("TitleScreen"));
        Assert.Null(GameObject.Find("NavigationBar(Clone)"));
        System.Console.WriteLine("CAM " + State("MenuCamera") + " PLAT " + State("RoundPlatform"));
    }
}
