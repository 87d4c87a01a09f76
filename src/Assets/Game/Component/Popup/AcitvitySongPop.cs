/*
 * Lazily creates a singleton popup under the first UIRoot for a timed event. It shows a
 * day/hour/minute countdown to the event end, two fixed reward icons, and buttons to recharge,
 * claim a gift or close. Requests go out as ActivityRQ messages: Show sends Action 7,
 * GetSongssGift sends Action 8 and then calls Show, and SongssTime sends Action 9. showSync takes
 * a GotoActivitySssRP, sets the claim button sprite and reveals the popup. SyncUI takes a
 * CheckActivitySssRP and derives the time left from its begin, end and now timestamps. Update then
 * counts SssTime down once per second and refreshes the labels and the main page's event entry
 * through SyncTimeUi.
 */
using System;
using Assets.Game.Component.Page;
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    public class AcitvitySongPop : Pop
    {
        private static AcitvitySongPop _instance;
        /// <summary>
        /// The first access builds the GameObject, attaches the component and runs Initialize, so
        /// callers always receive a built popup; later accesses return the cached instance.
        /// </summary>
        public static AcitvitySongPop Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                
                _instance = UIRoot.list[0].gameObject.AddGo("AcitvitySongPop", "POP")
                    .AddComponent<AcitvitySongPop>();
                _instance.Initialize();
                return _instance;
            }
        }
         UILabel CurTimeDay;
        UILabel CurTimeHour;
         UILabel CurTimeMins;
        /// <summary>
        /// Time left until the event ends; when it is zero or less, the countdown stops and
        /// SyncTimeUi hides the main-page entry.
        /// </summary>
        TimeSpan SssTime;
         TimeSpan OneSecond = new TimeSpan(0, 0, 0, 1); //一秒
        UI2DSprite GotGift;
        /// <summary>
        /// Countdown accumulator in seconds; any value below -1 means SyncUI has not yet started a
        /// countdown, so Update returns early.
        /// </summary>
        public float TickTimer { get; set; }
        public override void Initialize()
        {
            // Repeat calls return early, so the widgets are built only once.
            if (IsInitialize)
            {
                return;
            }
            base.Initialize();
            // Built hidden; Showup in showSync is what reveals it.
            gameObject.SetActive(false);
            gameObject.AddGo("bg").AddUISprite("Act_songBg", 5, Vector2.zero);
            CurTimeDay = gameObject.AddGo("day").AddBMLabel("f3", 0.016f, new Vector2(-0.0278f, 0.1f),UILabel.Overflow.ResizeFreely);
             CurTimeDay.text="10";               
            CurTimeDay.gameObject.AddGo("day").AddUISprite("Hd_label13", 6, new Vector2(0.0574f, -0.009f), new Vector4(0, 0, 0, 0), new Vector2(0.054f, 0.023f));

            CurTimeHour = gameObject.AddGo("hour").AddBMLabel("f3", 0.016f, new Vector2(0.088f, 0.1f), UILabel.Overflow.ResizeFreely);
            CurTimeHour.text = "10";
            CurTimeHour.gameObject.AddGo("hour").AddUISprite("Hd_label12", 6, new Vector2(0.0574f, -0.009f), new Vector4(0, 0, 0, 0), new Vector2(0.054f, 0.023f));

            CurTimeMins = gameObject.AddGo("mins").AddBMLabel("f3", 0.016f, new Vector2(0.208f, 0.1f), UILabel.Overflow.ResizeFreely);
            CurTimeMins.text = "10";
            CurTimeMins.gameObject.AddGo("mins").AddUISprite("Hd_label11", 6, new Vector2(0.0574f, -0.009f), new Vector4(0, 0,0,0), new Vector2(0.054f, 0.023f));

            gameObject.AddGo("buy").AddUISprite("Act_icon1", 6, new Vector2(-0.149f, -0.143f)).AddTrigger(new EventDelegate(() =>
            {
                RechargePop.Instance.Show();
            })).AddCollider(Vector2.zero).AddBtnPunchScale();
            GotGift = gameObject.AddGo("get").AddUISprite("Act_icon2", 6, new Vector2(0.149f, -0.143f)).AddTrigger(new EventDelegate(GetSongssGift)).AddCollider(Vector2.zero).AddBtnPunchScale();
            gameObject.AddGo("close").AddUISprite("icon41", 4, new Vector2(0.342f, 0.111f)).AddTrigger(new EventDelegate(Close), new Vector2(100, 100)).AddBtnPunchScale();

            var Go = gameObject.AddGo("Go").AddUISprite("item5", 7, new Vector2(-0.082f, 0f));
            var q0 = Go.gameObject.AddGo("Go").AddUISprite("q0", 20, Vector2.zero);
            // The chained assignment makes the icon and its quality frame both 160 units square.
            Go.height = Go.width = q0.height = q0.width = 160;
            var l = Go.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l.fontStyle = FontStyle.Bold;
            l.text = "[510800]5级宝石*1";

            var Go1 = gameObject.AddGo("Go").AddUISprite("item17", 7, new Vector2(0.131f, 0f));
            var q01 = Go1.gameObject.AddGo("Go").AddUISprite("q0", 20, Vector2.zero);
            Go1.height = Go1.width = q01.height = q01.width = 160;
            var l1 = Go1.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l1.fontStyle = FontStyle.Bold;
            l1.text = "[510800]强化玄晶*10";

            // Starting at -2 keeps Update idle until SyncUI finds the event live and resets the
            // timer to 1.
            TickTimer = -2;
        }
        public void SongssTime()
        {
            new ActivityRQ() { Action = 9 }.Send();
        }
        /// <summary>
        /// Sends the claim request, then calls Show, which sends the Action 7 request.
        /// </summary>
        public void GetSongssGift()
        {
            new ActivityRQ() { Action = 8 }.Send();
            Show();
          

        }
        public void Show()
        {
            new ActivityRQ() { Action = 7 }.Send();
        }
        public void showSync(GotoActivitySssRP _rp)
        {
            // TodayGet 0 shows the claimable sprite Act_icon2; any other value swaps in Act_icon3.
            if (_rp.TodayGet == 0)
            {
                GotGift.sprite2D = Res.SpriteGet("Act_icon2");
            }
            else
            {
                GotGift.sprite2D = Res.SpriteGet("Act_icon3");
            }
            Showup();
        }
        public void SyncUI(CheckActivitySssRP _rp)
        {

             // Example: if GetTime maps begin, now and end to 10:00, 12:00 and 15:00, sinceBegin
             // is +2h and sinceEnd is -3h, so the event is live and SssTime becomes 3h. A now
             // exactly at begin or at end counts as outside the window.
             TimeSpan sinceBegin = GetTime(_rp.Nowtime) - GetTime(_rp.Begintime);
                TimeSpan sinceEnd = GetTime(_rp.Nowtime) - GetTime(_rp.Endtime);
                if (sinceBegin.TotalSeconds > 0 && sinceEnd.TotalSeconds < 0)
                {
                    MainPage.Instance.goActivitySss.gameObject.SetActive(true);

                    SssTime = GetTime(_rp.Endtime) - GetTime(_rp.Nowtime);
                    // Setting TickTimer to 1 lifts the -2 guard in Update and starts a fresh
                    // one-second interval.
                    TickTimer = 1;
                }
                else
                {
                    MainPage.Instance.goActivitySss.gameObject.SetActive(false);
                    SssTime = TimeSpan.Zero;
                }
            // Outside the event window no time is left, so the entry stays hidden.
            SyncTimeUi();
        }
        public void SyncTimeUi()
        {
            // Only whole days, hours and minutes are displayed; 1 day 03:25:40 left reads 1, 3 and
            // 25, and the seconds count down without being shown.
            if (SssTime.TotalSeconds > 0)
            {
                MainPage.Instance.goActivitySss.gameObject.SetActive(true);
                CurTimeDay.text= SssTime.Days.ToString();
                CurTimeHour.text= SssTime.Hours.ToString();
                CurTimeMins.text= SssTime.Minutes.ToString();
                            }
            else
            {
                MainPage.Instance.goActivitySss.gameObject.SetActive(false);

            }
        }
        public void Update()
        {
            if (SssTime.TotalSeconds > 0)
            {
                // The guard only matters before the first live SyncUI; after that the timer never
                // drops below -1 here.
                if (TickTimer < -1)
                {
                    return;
                }
                // TickTimer drains by frame time. When it goes below zero, one second is removed
                // from SssTime and the interval restarts at exactly 1, so any overshoot past zero
                // is not carried into the next interval.
                TickTimer -= Time.deltaTime;
                if (TickTimer < 0)
                {   SssTime -= OneSecond;
                    SyncTimeUi();
                    TickTimer = 1;
                }
            }
        }
    }
}
