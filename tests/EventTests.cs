/*
 * Tests the timed event popup, the entry's time window and the first-buy gift. Each test logs in
 * through Scene.Login, with or without a world built by Scene.World. It then drives the UI with
 * Host.Event clicks on paths under UI Root, and uses Scene.Output to capture the requests sent to
 * the server during a call.
 */
using System;
using System.Threading;
using Assets.Game;
using Assets.Game.Component.Page;
using Assets.Game.Component.Popup;
using Assets.Game.Message;
using Xunit;

public class EventTests
{
    [Fact]
    public void EventPopupCountsDownWhileOpenAndClaimsTheDailyGift()
    {
        // Starts at the top of a second, so that the server's now is the now used here.
        Thread.Sleep(1000 - DateTime.Now.Millisecond);
        var world = Scene.World();
        var now = DateTimeOffset.Now.ToUnixTimeSeconds();
        world.Begin = now - 60;
        // The end is 2 days, 3 hours and 5 minutes away, which is the first reading of the day,
        // hour and minute labels.
        world.End = now + (long)new TimeSpan(2, 3, 5, 0).TotalSeconds;
        Scene.Login(world);

        Host.Event("click UI Root/MainPage/activitySss");
        Assert.Equal(new[] { "2", "3", "5" }, Countdown());
        Host.Event("wait 61");
        Assert.Equal(new[] { "2", "3", "3" }, Countdown());

        // Claiming the daily gift sends two ActivityRQ requests, Action 8 and then Action 7, and
        // switches the button sprite.
        var output = Scene.Output(() => Host.Event("click UI Root/AcitvitySongPop/get"));
        Assert.Equal("server: ActivityRQ {\"Action\":8}\nserver: ActivityRQ {\"Action\":7}\n", output);
        Assert.Equal("Act_icon3", Scene.Sprite("AcitvitySongPop/get"));
    }

    [Fact]
    public void EntryShowsOnlyStrictlyInsideTheWindow()
    {
        Scene.Login();
        var entry = MainPage.Instance.goActivitySss;

        // A Nowtime equal to Begintime hides the entry, 150 shows it, and 200, equal to Endtime,
        // hides it again, so both ends are excluded.
        AcitvitySongPop.Instance.SyncUI(new CheckActivitySssRP { Nowtime = 100, Begintime = 100, Endtime = 200 });
        Assert.False(entry.activeSelf);
        AcitvitySongPop.Instance.SyncUI(new CheckActivitySssRP { Nowtime = 150, Begintime = 100, Endtime = 200 });
        Assert.True(entry.activeSelf);
        AcitvitySongPop.Instance.SyncUI(new CheckActivitySssRP { Nowtime = 200, Begintime = 100, Endtime = 200 });
        Assert.False(entry.activeSelf);
    }

    [Fact]
    public void CountdownGoesOnWhileThePopupIsClosedAndHidesTheEntryAtTheEnd()
    {
        Scene.Login();
        // The popup is closed before the sync to show that the countdown does not depend on it
        // being open.
        AcitvitySongPop.Instance.Close();
        // 220 − 100 leaves 120 s; after 2 s, 118 s remain, which is 1 whole minute, hence the "1"
        // on the mins label.
        AcitvitySongPop.Instance.SyncUI(new CheckActivitySssRP { Nowtime = 100, Begintime = 0, Endtime = 220 });

        Host.Event("wait 2");
        Assert.Equal("1", Countdown()[2]);
        // Endtime 102 leaves 2 s, so the 3 s wait runs past the end and the entry is hidden.
        AcitvitySongPop.Instance.SyncUI(new CheckActivitySssRP { Nowtime = 100, Begintime = 0, Endtime = 102 });
        Host.Event("wait 3");
        Assert.False(MainPage.Instance.goActivitySss.activeSelf);
    }

    [Fact]
    public void FirstBuyPopupShowsTheEquipRewardAndClaimingKeepsTheEntryWhileUnpaid()
    {
        Scene.Login();

        Host.Event("click UI Root/MainPage/activityFristBuy");
        Assert.Equal("[510800]大剑", Scene.Text("ActivityFristBuyPop/weapon/name"));
        Assert.Equal("equip3001", Scene.Sprite("ActivityFristBuyPop/weapon/icon"));
        Host.Event("click UI Root/ActivityFristBuyPop/weapon/icon");
        Assert.True(EquipDetailPop.Instance.gameObject.activeSelf);
        // Opened from the gift reward, the equip detail popup hides its recast button.
        Assert.False(Scene.Child("equipDetailPop/recast").activeSelf);

        var output = Scene.Output(() => Host.Event("click UI Root/ActivityFristBuyPop/get"));
        Assert.Equal("server: GetGiftRQ {\"Type\":0}\n", output);
        // Claiming before pack 2 is bought sends the request but keeps both the entry and the
        // popup showing.
        Assert.True(MainPage.Instance.goActivityFristBuy.activeSelf);
        Assert.True(ActivityFristBuyPop.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void ClaimOnceBoughtHidesTheEntryAndAFullBagSendsNothing()
    {
        // Marking pack 2 as bought makes the claim close the popup and hide the entry.
        Scene.Login().Bought.Add(2);
        Host.Event("click UI Root/MainPage/activityFristBuy");
        Host.Event("click UI Root/ActivityFristBuyPop/get");
        Assert.False(MainPage.Instance.goActivityFristBuy.activeSelf);
        Assert.False(ActivityFristBuyPop.Instance.gameObject.activeSelf);

        var world = Scene.World();
        // With slots 2 and 3 gone the bag counts as full, so the claim sends nothing and only sets
        // ErrorInfo.
        world.Client.AllESlots.Remove(2);
        world.Client.AllESlots.Remove(3);
        Scene.Login(world);
        Host.Event("click UI Root/MainPage/activityFristBuy");
        var output = Scene.Output(() => Host.Event("click UI Root/ActivityFristBuyPop/get"));
        Assert.Equal(string.Empty, output);
        Assert.Equal("背包已满,无法领取", GameRoot.Instance.ErrorInfo);
    }

    private static string[] Countdown()
    {
        return new[] { Scene.Text("AcitvitySongPop/day"), Scene.Text("AcitvitySongPop/hour"), Scene.Text("AcitvitySongPop/mins") };
    }
}
