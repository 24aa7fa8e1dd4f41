using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TitleComesUp()
    {
        MenuScene.Register();
        StartGame();
        Engine.RunFor(2f);
        Assert.NotNull(GameObject.Find("TitleScreen"));
        Assert.NotNull(GameObject.Find("Body").GetComponent<MenuCarTransformManager>());
    }
}
