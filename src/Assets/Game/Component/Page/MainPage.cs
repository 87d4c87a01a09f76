using Assets.Game.Component.Popup;
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Page
{
    /// <summary>
    /// The page shown after login, with the top-up, timed event and first-buy entries; the two
    /// event entries stay hidden until their syncs show them.
    /// </summary>
    public class MainPage : JXComponent
    {
        public static MainPage Instance;

        public GameObject goActivitySss;
        public GameObject goActivityFristBuy;
        public GameObject gORecharge;

        void Awake()
        {
            Instance = this;
        }

        public override void Initialize()
        {
            base.Initialize();
            gameObject.AddGo("bg").AddUISprite("main_bg", 1);

            gORecharge = gameObject.AddGo("recharge");
            gORecharge.AddUISprite("main_recharge", 10, new Vector2(0.4f, 0.4f))
                .AddTrigger(new EventDelegate(() => { RechargePop.Instance.Show(); })).AddBtnPunchScale();

            goActivitySss = gameObject.AddGo("activitySss");
            goActivitySss.AddUISprite("main_activitySss", 10, new Vector2(0.4f, 0.3f))
                .AddTrigger(new EventDelegate(() => { AcitvitySongPop.Instance.Show(); })).AddBtnPunchScale();
            goActivitySss.SetActive(false);

            goActivityFristBuy = gameObject.AddGo("activityFristBuy");
            goActivityFristBuy.AddUISprite("main_activityFristBuy", 10, new Vector2(0.4f, 0.2f))
                .AddTrigger(new EventDelegate(() => { ActivityFristBuyPop.Instance.Show(); })).AddBtnPunchScale();
            goActivityFristBuy.SetActive(false);

            gameObject.SetActive(false);
        }

        void Update()
        {
            // The event countdown goes on while its popup is closed, so the entry hides at the end.
            if (!AcitvitySongPop.Instance.gameObject.activeSelf)
                AcitvitySongPop.Instance.Update();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            BottomBar.Instance.CurPage = this;
        }

        public void ShowGame(string user)
        {
            new LoginRQ { User = user }.Send(true);
        }
    }
}
