/*
 * Tests that logging in with a world from Scene.World sends LoginRQ for "tester" and lands on the
 * main page, holding that player's name and gold, with the recharge button and both activity
 * entries showing.
 */
using System;
using Assets.Game;
using Assets.Game.Component;
using Assets.Game.Component.Page;
using Xunit;

public class StartTests
{
    [Fact]
    public void HostLoginReachesTheMainPageWithTheWorldsPlayer()
    {
        var world = Scene.World();
        var now = DateTimeOffset.Now.ToUnixTimeSeconds();
        // A window that starts before now and ends after it makes the activitySss entry visible.
        world.Begin = now - 60;
        world.End = now + 3600;
        world.Client.Gold = 1234;

        var output = Scene.Output(() => Scene.Login(world));

        Assert.Contains("server: LoginRQ {\"User\":\"tester\"}", output);
        Assert.Equal("tester", GameRoot.Instance.CurClient.Name);
        Assert.Equal(1234, GameRoot.Instance.CurClient.Gold);
        Assert.True(MainPage.Instance.gORecharge.activeInHierarchy);
        Assert.Same(MainPage.Instance, BottomBar.Instance.CurPage);
        Assert.True(MainPage.Instance.goActivitySss.activeSelf);
        Assert.True(MainPage.Instance.goActivityFristBuy.activeSelf);
    }
}
