/*
 * Lazily creates a singleton first-purchase reward popup under the first UIRoot. It shows four
 * fixed reward icons, an equipment cell and buttons to recharge, claim and close. Show fills the
 * equipment cell from the fifth entry of GiftBagPop's PayG rewards and reveals the popup; it does
 * nothing when that reward list is empty. GetGift refuses to claim while the client has no free
 * equipment slot, and otherwise sends a GetGiftRQ of type 0. ShowSync shows or hides the main
 * page's first-buy entry from PayG.Enabled, and closes this popup when the entry is disabled.
 */
using Assets.Game.Component.Page;
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    public class ActivityFristBuyPop : Pop
    {
        
        static ActivityFristBuyPop _instance;
        /// <summary>
        /// The first access builds the GameObject, attaches the component and runs Initialize;
        /// later accesses return the cached instance.
        /// </summary>
        public static ActivityFristBuyPop Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                
                _instance = UIRoot.list[0].gameObject.AddGo("ActivityFristBuyPop", "POP")
                    .AddComponent<ActivityFristBuyPop>();
                _instance.Initialize();
                return _instance;
            }
        }
        UI2DSprite GotGift;
        UI2DSprite Weapon;
        EquipCell _weapon;
        UILabel _weaponName;
        UI2DSprite _weaponBest;
        public override void Initialize()
        {
            // Repeat calls return early, so the widgets and equipment cell are built only once.
            if (IsInitialize)
            {
                return;
            }
            base.Initialize();
            // Built hidden; only Showup in Show reveals it.
            gameObject.SetActive(false);

            gameObject.AddGo("bg").AddUISprite("Act_FistBuyBg", 5, Vector2.zero);
            gameObject.AddGo("buy").AddUISprite("Act_icon1", 6, new Vector2(-0.182f, -0.176f)).AddTrigger(new EventDelegate(() =>
            {
                RechargePop.Instance.Show();
            })).AddCollider(Vector2.zero).AddBtnPunchScale();
            GotGift= gameObject.AddGo("get").AddUISprite("Act_icon2", 6, new Vector2(0.182f, -0.176f)).AddTrigger(new EventDelegate(GetGift)).AddCollider(Vector2.zero).AddBtnPunchScale();
            gameObject.AddGo("close").AddUISprite("icon41", 5, new Vector2(0.39f, 0.13f)).AddTrigger(new EventDelegate(Close), new Vector2(100,100)).AddBtnPunchScale();
            
            var Go= gameObject.AddGo("Go").AddUISprite("item6",7, new Vector2(-0.279f, -0.032f));
            var q0 = Go.gameObject.AddGo("Go").AddUISprite("q0",20,Vector2.zero);
            Go.height = Go.width = q0.height = q0.width = 160;
            var l = Go.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l.fontStyle = FontStyle.Bold;
            l.text = "[510800]6级宝石*1";

            var Go1 = gameObject.AddGo("Go").AddUISprite("item18", 7, new Vector2(-0.093f, -0.032f));
            var q01 = Go1.gameObject.AddGo("Go").AddUISprite("q0", 20, Vector2.zero);
            Go1.height = Go1.width = q01.height = q01.width = 160;
            var l1 = Go1.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l1.fontStyle = FontStyle.Bold;
            l1.text = "[510800]菩提果*1";

            var Go2 = gameObject.AddGo("Go").AddUISprite("item20", 7, new Vector2(0.093f, -0.032f));
            var q02 = Go2.gameObject.AddGo("Go").AddUISprite("q0", 20, Vector2.zero);
            Go2.height = Go2.width = q02.height = q02.width = 160;
            var l2 = Go2.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l2.fontStyle = FontStyle.Bold;
            l2.text = "[510800]高级英雄帖*5";

            var Go3 = gameObject.AddGo("Go").AddUISprite("icon110", 7, new Vector2(0.279f, -0.032f)); 
            var q03 = Go3.gameObject.AddGo("Go").AddUISprite("q0", 20, Vector2.zero);
             // A black-tinted white sprite at depth 6 sits behind the silver icon at depth 7,
             // giving that slot a dark backing the item slots do not have.
             var q04 = Go3.gameObject.AddGo("Go").AddUISprite("white", 6, Vector2.zero); q04.color = Color.black; 
            Go3.height = Go3.width = 150;
            // The icon is 150 units while its frame and backing are 160, so a 5-unit dark rim
            // shows around it.
            q04.height = q04.width = q03.height = q03.width = 160;
            var l3 = Go3.gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0, -0.056f), UILabel.Overflow.ResizeFreely);
            l3.fontStyle = FontStyle.Bold;
            l3.text = "[510800]银两*100万";

                // The EquipCell is initialised here, before it is positioned and before Show calls
                // Sync on it.
                _weapon = gameObject.AddGo("weapon").AddComponent<EquipCell>();
                _weapon.Initialize();
                _weapon.transform.SetPos(-0.279f, 0.088f);
                 _weaponName = _weapon.gameObject.AddGo("name").AddTTLabel(Res.Msyh, 0.02f, new Vector2(0, -0.055f), UILabel.Overflow.ResizeFreely);
              _weaponName.fontStyle = FontStyle.Bold;
                // Placeholder name, replaced in Show by the reward's equipment name.
                _weaponName.text = "大剑";
                _weaponBest= _weapon.gameObject.AddGo("best").AddUISprite("Act_FistBuyBest", 30, new Vector2(0.06f, -0.024f));

        }
         public void Show()
        {
            if(GiftBagPop.Instance.GiftPass.PayG.Rewards.Count>0)
            {
                            // The cell's click callback opens EquipDetailPop for that same
                            // reward's Eid and EquipReward, passing false as the last argument.
                            _weapon.Sync(GiftBagPop.Instance.GiftPass.PayG.Rewards[4].EquipReward, new EventDelegate(() =>
                    {
                        EquipDetailPop.Instance.Show(
                                        GiftBagPop.Instance.GiftPass.PayG.Rewards[4].EquipReward.Eid,
                                        GiftBagPop.Instance.GiftPass.PayG.Rewards[4].EquipReward, false);
                    }));
                // Both level indicators of the cell's LevelShow component are hidden each time
                // Show runs.
                _weapon.GetComponent<LevelShow>().goLevelL.gameObject.SetActive(false);
                _weapon.GetComponent<LevelShow>().ulLevelR.gameObject.SetActive(false);
                // The [510800] prefix is NGUI colour markup, giving the same dark brown as the
                // fixed reward labels.
                _weaponName.text = string.Format("[510800]{0}", GiftBagPop.Instance.GiftPass.PayG.Rewards[4].EquipReward.Name);
                Showup();

            }
        }
        public void GetGift()
        {
            // An empty FreeESlots list is treated as a full bag: an error message is set on
            // GameRoot and no request is sent.
            if (GameRoot.Instance.CurClient.FreeESlots.Count == 0)
            {
                GameRoot.Instance.ErrorInfo = "背包已满,无法领取";
                return;
            }
            new GetGiftRQ { Type = 0 }.Send();
        }
        public void ShowSync(NextGiftRP _rp)
        {
            // Enabled equal to 1 shows the main-page entry; 0 or any other value hides it and
            // closes this popup.
            if(_rp.PayG.Enabled==1)
            {
                MainPage.Instance.goActivityFristBuy.gameObject.SetActive(true);
            }
            else
            {
                MainPage.Instance.goActivityFristBuy.gameObject.SetActive(false);
                Close();
            }
        }
    }
}
