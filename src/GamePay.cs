/*
 * Bridges the game to the Android activity. Start records the singleton and fetches the current
 * activity, and the public methods forward payment, login, quit, update and announcement requests
 * to Java methods on it. When the activity could not be obtained, each of those methods returns
 * without a call. The private single-string methods react by sending UpdateAfterPayRQ, opening the
 * game or quitting; nothing in this class calls them.
 */
using UnityEngine;


using System;

using Assets.Game.Message;

using Assets.Game;

using Assets.Game.Component.Page;

public class GamePay : MonoBehaviour
{
    private static GamePay _instance;

    static public GamePay GetInstance()
    {

        // Returns null until Start has run on the instance.
        return _instance;

    }

    void Start() {

        _instance = this;

        InitAndroid();
    }

    void Update() { }

    // Android SDK
    private AndroidJavaObject activity;  // Android activity  

    private void InitAndroid()
    {
        // Any failure while fetching the activity is swallowed and leaves activity null, which
        // every Java call below checks.
        try
        {
            AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (Exception)
        {
        }
    }

    public void StartPay(string amount,  string serverNo, string goodsId)
    {

        // The arguments are printed before the null check, so they are logged even when no payment
        // starts.
        MonoBehaviour.print("amount= " + amount + " serverNo=" + serverNo + " goodsId=" + goodsId);

        if (activity == null)
            return;

        // An empty OpenDev uses startPayActivity; in every branch, goodsId "1" selects a second
        // label.
        if (string.IsNullOrEmpty(GameUpdate.GetInstance().OpenDev))
        {
            string label = "元宝";
            if (goodsId == "1")
            {
                label = "月卡";
            }

            activity.Call("startPayActivity", "FENNOREX", amount, serverNo, GameRoot.Instance.CurClient.Name,label, goodsId);
        }
        else
        {
            string dev = GameUpdate.GetInstance().OpenDev;

            // Each recognized OpenDev value calls its own Java method, and any other non-empty
            // value makes no call.
            if (dev == "qihoo")
            {
                string label = "挂出个大侠,元宝";
                if (goodsId == "1")
                {
                    label = "挂出个大侠,月卡";
                }

                activity.Call("startQihooPay", "FENNOREX", amount, serverNo, GameRoot.Instance.CurClient.Name, label, goodsId);
            }

            if (dev == "baidu")
            {
                MonoBehaviour.print("baiduPay");
                // This branch passes the amount scaled by 100, e.g. "30" becomes "3000", and packs
                // the constant, server, client name and goodsId into one pipe-separated string;
                // int.Parse throws on non-integer text.
                amount = string.Format("{0}",int.Parse(amount)*100);
                string label = "挂出个大侠,元宝";
                if (goodsId == "1")
                {
                    label = "挂出个大侠,月卡";
                }
                string extInfo = string.Format("FENNOREX|{0}|{1}|{2}", serverNo, GameRoot.Instance.CurClient.Name, goodsId);

                activity.Call("StartBaiduPay",amount,label,extInfo);
            }
        }
    }

    void paycallback(string str)
    {
        var rq = new UpdateAfterPayRQ();

        rq.Send(true);
    }

    public void StartAnnouncement()
    {
        if (activity == null)
            return;
        activity.Call("StartAnnouncement");
    }

    public void StartQihooLogin()
    {
        if (activity == null)
            return;

        activity.Call("startQihooLogin");
    }

    public void StartBaiduLogin()
    {
        if (activity == null)
            return;

        activity.Call("StartBaiduLogin");
    }

    void loginedmessgae(string str) {

        print(str);

        // The received string goes to MainPage.ShowGame, and LogOut runs only when MoreSetPop is
        // not already logged out.
        MainPage.Instance.ShowGame(str);

        if (!MoreSetPop.Instance.IsLogout)
        {
            MoreSetPop.Instance.LogOut();
        }

    }

    void appquit(string str)
    {
        Application.Quit();

    }

    public void QihooQuit()
    {
        if (activity == null)
            return;

       activity.Call("quitByQihoo");
    }

    public void BaiduQuit()
    {
        if (activity == null)
            return;

        activity.Call("LoginOutBaidu");
    }

    public void QihooSwitchAccount()
    {
        if (activity == null)
            return;

        activity.Call("qihooSwitchAccount");
    }

    public void StartUpdate(string url,string n)
    {

        if (activity == null)
            return;

        activity.Call("startUpdate", url , n);
    }

    public void ShowLoading()
    {

    }

    public void HideLoading()
    {

    }

    public void AfterOnlinePay()
    {
        var rq = new UpdateAfterPayRQ(1);

        rq.Send(true);
    }
}
