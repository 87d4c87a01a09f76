/*
 * One tappable pack tile. Initialize builds the background with its picture and labels, the
 * ConfPayVO setter fills them, and a tap passes the pack's price, the player's server number and
 * the pack id to GamePay as strings. The setter needs Initialize to have run, and Pay needs the
 * setter to have run, since both use the fields unchecked.
 */
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component
{
    /// <summary>
    /// One pack cell of the top-up shop: gold, price and the first-purchase bonus marker; a tap
    /// pays for the pack.
    /// </summary>
    public class RechargeIntro : JXComponent
    {
        private ConfPayVO _confPayVO;
        private UILabel _goldLabel;
        private UILabel _priceLabel;
        private UI2DSprite _presentSprite;

        public ConfPayVO ConfPayVO
        {
            get { return _confPayVO; }
            set
            {
                _confPayVO = value;
                _goldLabel.text = string.Format("[510800]{0}元宝", value.Gold);
                _priceLabel.text = string.Format("[510800]￥{0}", value.Rmb);
                // The bonus marker shows when MorePresentFlag is false and hides when it is true.
                _presentSprite.gameObject.SetActive(!value.MorePresentFlag);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            var bg = gameObject.AddGo("bg").AddUISprite("icon18", 12, Vector2.zero, new Vector4(48, 48, 48, 48), new Vector2(0.25f, 0.2f))
                .AddTrigger(new EventDelegate(Pay)).AddBtnPunchScale();
            // This lets a drag that starts on the tile scroll the surrounding NGUI scroll view.
            bg.gameObject.AddComponent<UIDragScrollView>();
            bg.gameObject.AddGo("pic").AddUISprite("moneyrechage", 13, new Vector2(0, 0.02f));
            _goldLabel = bg.gameObject.AddGo("gold").AddTTLabel(Res.Msyh, 0.018f, new Vector2(0, 0.07f));
            _priceLabel = bg.gameObject.AddGo("price").AddTTLabel(Res.Msyh, 0.018f, new Vector2(0, -0.07f));
            _presentSprite = bg.gameObject.AddGo("present").AddUISprite("recharge_present", 14, new Vector2(0.08f, 0.08f));
        }

        void Pay()
        {
            GamePay.GetInstance().StartPay(_confPayVO.Rmb.ToString(), GameRoot.Instance.CurClient.ServerNo, _confPayVO.Id.ToString());
        }
    }
}
