/*
 * One popup with two views, switched by toggling the perk group and the gift scroll panel. Show
 * fills the perk view from GetPayItemRP and shows the popup, so GetPayItemRP must be assigned
 * first because it is read unchecked. ShowGift builds the gift rows once and swaps them in.
 * ShowGift never calls Showup, so it changes only the content.
 */
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// VIP views of the top-up shop: the perks with the next-level tip, and the gift rows.
    /// </summary>
    public class RechargeVipIntroPop : Pop
    {
        private static RechargeVipIntroPop _instance;

        public static RechargeVipIntroPop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<RechargeVipIntroPop>("rechargeVipIntroPop");
                return _instance;
            }
        }

        public GetPayItemRP GetPayItemRP;

        private GameObject _perk;
        private UILabel _vipLabel;
        private UILabel _tipLabel;
        private UIPanel _giftPanel;

        public override void Initialize()
        {
            base.Initialize();
            AddFrame(new Vector2(0.961f, 0.715f));
            _perk = gameObject.AddGo("perk");
            _vipLabel = _perk.AddGo("vip").AddTTLabel(Res.LiTi, 0.03f, new Vector2(0, 0.3f));
            _tipLabel = _perk.AddGo("tip").AddTTLabel(Res.Msyh, 0.018f, new Vector2(0, 0.25f));
            _tipLabel.fontStyle = FontStyle.Bold;
            _giftPanel = gameObject.AddGo("gift").AddScrollView(new Vector2(0.815f, 0.6f), 11);
        }

        public void Show()
        {
            _vipLabel.text = string.Format("VIP{0}", GetPayItemRP.VipLevel);
            // With NextVipLevel 4 and NextNeed 300, the line names VIP4 and 300 as the amount
            // still to pay. The leading code sets the colour and [-] ends it.
            _tipLabel.text = string.Format("[500800]距离VIP{0}还需充值{1}元宝[-]", GetPayItemRP.NextVipLevel, GetPayItemRP.NextNeed);
            _perk.SetActive(true);
            _giftPanel.gameObject.SetActive(false);
            Showup(false);
        }

        /// <summary>
        /// Shows one gift row per level of Res.VipGifts; the rows are built on the first call.
        /// </summary>
        public void ShowGift()
        {
            // The childCount test makes the rows a one-time build, so later changes to VipGifts
            // are not shown.
            if (_giftPanel.transform.childCount == 0)
            {
                int row = 0;
                foreach (var level in Res.VipGifts.Keys)
                {
                    var intro = _giftPanel.gameObject.AddGo(string.Format("row{0}", level)).AddComponent<VipGiftIntro>();
                    intro.Initialize();
                    // Rows step down from y 0.22 by 0.155. For example, row 2 sits at -0.09, which
                    // is -172.8 pixels.
                    intro.transform.SetPos(0, 0.22f - row++ * 0.155f);
                    intro.sync(level);
                }
            }
            _perk.SetActive(false);
            _giftPanel.gameObject.SetActive(true);
        }
    }
}
