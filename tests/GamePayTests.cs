/*
 * Tests GamePay, which sends payment, login and quit requests on to Android calls recorded in
 * AndroidJavaObject.Calls. The channel comes from GameUpdate's OpenDev string. Callbacks arrive
 * through SendMessage on the "GamePay" object. The recorded list is shared and keeps growing, so
 * the tests read its last entries.
 */
using System.Linq;
using Assets.Game;
using Assets.Game.Component.Page;
using UnityEngine;
using Xunit;

public class GamePayTests
{
    [Fact]
    public void PayGoesThroughTheChannelThatOpenDevNames()
    {
        Scene.Login();
        var pay = GamePay.GetInstance();

        GameUpdate.GetInstance().OpenDev = "qihoo";
        // The third argument selects the product name: 2 gives 元宝 and 1 gives 月卡.
        pay.StartPay("6", "1", "2");
        Assert.Equal("startQihooPay(FENNOREX, 6, 1, tester, 挂出个大侠,元宝, 2)", AndroidJavaObject.Calls.Last());
        pay.StartPay("30", "1", "1");
        Assert.Equal("startQihooPay(FENNOREX, 30, 1, tester, 挂出个大侠,月卡, 1)", AndroidJavaObject.Calls.Last());
        GameUpdate.GetInstance().OpenDev = "baidu";
        pay.StartPay("6", "1", "2");
        // The Baidu call takes the amount times 100 (6 becomes 600) and joins the other fields
        // with pipes.
        Assert.Equal("StartBaiduPay(600, 挂出个大侠,元宝, FENNOREX|1|tester|2)", AndroidJavaObject.Calls.Last());
        GameUpdate.GetInstance().OpenDev = "other";
        // An unknown channel makes no Android call, which the unchanged count shows.
        var calls = AndroidJavaObject.Calls.Count;
        pay.StartPay("6", "1", "2");
        Assert.Equal(calls, AndroidJavaObject.Calls.Count);
    }

    [Fact]
    public void PayCallbackAndOnlinePayAskForThePlayersStateAfterPaying()
    {
        Scene.Login();
        var output = Scene.Output(() =>
        {
            GameObject.Find("GamePay").SendMessage("paycallback", "ok");
            GamePay.GetInstance().AfterOnlinePay();
        });
        // The pay callback asks for the player's state with Type 0, and AfterOnlinePay does so
        // with Type 1.
        Assert.Equal("server: UpdateAfterPayRQ {\"Type\":0}\nserver: UpdateAfterPayRQ {\"Type\":1}\n", output);
    }

    [Fact]
    public void SecondLoginLogsOutFirstThenShowsTheMainPageForTheNewAccount()
    {
        Scene.Login();

        // The logout takes effect at once: no client and no main page until a frame runs.
        GameObject.Find("GamePay").SendMessage("loginedmessgae", "other");
        Assert.True(MoreSetPop.Instance.IsLogout);
        Assert.Null(GameRoot.Instance.CurClient);
        Assert.False(MainPage.Instance.gameObject.activeSelf);
        // One frame is enough to finish the login as "other".
        Application.RunFrame();

        Assert.False(MoreSetPop.Instance.IsLogout);
        Assert.Equal("other", GameRoot.Instance.CurClient.Name);
        Assert.True(MainPage.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void BridgeCallsReachTheActivityAndAppquitEndsTheApp()
    {
        Scene.Login();
        var pay = GamePay.GetInstance();
        pay.StartQihooLogin();
        pay.StartBaiduLogin();
        pay.QihooQuit();
        pay.BaiduQuit();
        pay.QihooSwitchAccount();
        pay.StartAnnouncement();
        pay.StartUpdate("http://update", "2");
        Assert.Equal(new[] { "startQihooLogin()", "StartBaiduLogin()", "quitByQihoo()", "LoginOutBaidu()", "qihooSwitchAccount()", "StartAnnouncement()", "startUpdate(http://update, 2)" },
            AndroidJavaObject.Calls.Skip(AndroidJavaObject.Calls.Count - 7));

        Host.Event("appquit");
        Assert.True(Application.HasQuit);
    }
}
