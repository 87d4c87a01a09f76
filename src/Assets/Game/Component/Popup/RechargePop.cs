/*
 * Shows a recharge popup with a progress bar toward the next VIP level and a three-column grid of
 * purchasable items. Show sends a GetPayItemRQ and opens the popup. Assigning the GetPayItemRP
 * property stores a response and calls Sync, which updates the bar and tip and rebuilds one
 * RechargeIntro per item inside the scroll view. Both VIP buttons pass the stored response to
 * RechargeVipIntroPop, and one of them also opens its gift view. Close plays an effect toward the
 * main page recharge button and refreshes the activity page's pay red-bag container when that page
 * is current.
 */
using Assets.Game.Message;
using Assets.Game.Util;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    public class RechargePop : Pop
    {
        private UI2DSprite bgborderSprite;
        private UI2DSprite bgSprite;
        /// <summary>
        /// Denominator of the VIP bar fill. Sync sets it from a table keyed by NextVipLevel, and a
        /// level outside the table keeps the previous value, which starts at 60.
        /// </summary>
        private int NeedCur = 60;

        private UI2DSprite vipBarBgSprite;
        private UI2DSprite vipBarSprite;
        private UILabel vipLLabel;
        private UILabel vipRLabel;
        private UILabel vipTipLabel;
        /// <summary>
        /// The arguments are the remaining amount and the next VIP name, for example 100 and VIP2.
        /// </summary>
        private const string vipTipString = "[500800]再充值 [fee600]{0}[-]元宝 即可成为 [fee600]{1}[-][-]";

        private GetPayItemRP _getPayItemRP;
        /// <summary>
        /// Setting the response rebuilds the popup through Sync at once, so it has to happen after
        /// Initialize has created the bar, labels and panel.
        /// </summary>
        public GetPayItemRP GetPayItemRP
        {
            get { return _getPayItemRP; }
            set
            {
                _getPayItemRP = value;
                Sync();
            }
        }

        private UILabel _itemdes;
        private UIPanel _panel;
        /// <summary>
        /// Rebuilt by each Sync with one entry per response item, in grid order.
        /// </summary>
        public List<RechargeIntro> rechargeIntroList;

        private static RechargePop _instance;
        public static RechargePop Instance
        {
            get
            {
                if (_instance != null) return _instance;
                _instance = Extension.AddGo(UIRoot.list[0].gameObject, "rechargePop", "POP").AddComponent<RechargePop>();
                _instance.Initialize();
                return _instance;
            }
        }

        public void Intial()
        {
            
        }

        public override void Initialize()
        {
            if (IsInitialize)
                return;
            base.Initialize();

            transform.SetPos(0, 0.049F);


            bgborderSprite = gameObject.AddGo("b").AddUISprite("icon23", 4, Vector2.zero, new Vector4(48, 48, 48, 48), new Vector2(0.961f, 0.715f));

            bgSprite = gameObject.AddGo("b").AddUISprite("icon20", 2, Vector2.zero, new Vector4(30, 30, 30, 30), new Vector2(0.961f, 0.715f));
            bgSprite.width -= 60;
            bgSprite.height -= 56;

            UILabel lbTitle = gameObject.AddGo("title").AddTTLabel(Res.LiTi, 0.03f, new Vector2(0f, 0.306f));
            lbTitle.text = "充值";
            lbTitle.gameObject.AddGo("b").AddUISprite("icon58", 4, Vector2.zero, new Vector4(225, 0, 225, 0), new Vector2(0.14f, 0.04f));

            var btnClose = gameObject.AddGo("close").AddUISprite("icon41", 4, new Vector2(0.407f, 0.318f))
                            .AddTrigger<UI2DSprite>(new EventDelegate(() => { Close(); }), new Vector2(100, 100))
                            .AddBtnPunchScale<UI2DSprite>();

            // The bar is a horizontally filled child the same size as its background, and a
            // fillAmount of 0 shows it empty until Sync runs.
            vipBarBgSprite = gameObject.AddGo("vipbarbg").AddUISprite("icon130", 4, new Vector2(0f, 0.228f), new Vector4(0, 0, 0, 0), new Vector2(0.8f, 0.036f));

            vipBarSprite = vipBarBgSprite.gameObject.AddGo("vipbar").AddUISprite("icon131", 4, new Vector2(0f, 0f), new Vector4(0, 0, 0, 0), new Vector2(0.8f, 0.036f));
            vipBarSprite.flip = UIBasicSprite.Flip.Horizontally;
            vipBarSprite.fillDirection = UIBasicSprite.FillDirection.Horizontal;
            vipBarSprite.type = UIBasicSprite.Type.Filled;
            vipBarSprite.fillAmount = 0;

            vipLLabel = vipBarBgSprite.gameObject.AddGo("vipl").AddBMLabel("f6", 0.02f, new Vector2(-0.312f, 0.038f), UIWidget.Pivot.Left);
            vipLLabel.gameObject.AddGo("Go").AddUISprite("icon56", 10, new Vector2(-0.05f, -0.002f));
            vipLLabel.text = "1";

            vipRLabel = vipBarBgSprite.gameObject.AddGo("vipr").AddBMLabel("f6", 0.02f, new Vector2(0.361f, 0.038f), UIWidget.Pivot.Left);
            vipRLabel.gameObject.AddGo("Go").AddUISprite("icon56", 10, new Vector2(-0.05f, -0.002f));
            vipRLabel.text = "2";

            vipTipLabel = vipBarBgSprite.gameObject.AddGo("vipTip").AddTTLabel(Res.Msyh, 0.018f, new Vector2(0, 0.026f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Center);
            vipTipLabel.text = string.Format(vipTipString, 100, "VIP2");
            vipTipLabel.fontStyle = FontStyle.Bold;


            gameObject.AddGo("b").AddUISprite("icon19", 4, new Vector2(0f, -0.031f), new Vector4(30, 30, 30, 30), new Vector2(0.833f, 0.479f));
         
            // The description label is drawn at depth 62, above its background sprite at depth 60.
            var itemdesBg = gameObject.AddGo("itemdesbg").AddUISprite("recharge_itemdes", 60, new Vector2(-0.407f, 0.158f),new Vector4(172,0,20,0), new Vector2(0.794f, 0.043f), UIWidget.Pivot.BottomLeft);
            _itemdes = itemdesBg.gameObject.AddGo("itemdes").AddTTLabel(Res.Msyh, 0.013f, new Vector2(0.06f, 0.029f), UIWidget.Pivot.Left);
            _itemdes.text = " 月卡：立即获得300元宝，30天内每天邮件领取100元宝！直升Vip2!";
            _itemdes.color = Extension.ParseColor("cbbc9d");
            _itemdes.fontStyle = FontStyle.Bold;
            _itemdes.depth = 62;

            // This scroll view holds the RechargeIntro grid; Sync destroys and recreates all of
            // its children.
            _panel = gameObject.AddGo("g").AddScrollView(new Vector2(0.815f, 0.438f), 11);
            _panel.transform.SetPos(0, -0.05f);
           
            rechargeIntroList = new List<RechargeIntro>();




            var btnVIPDetail = gameObject.AddGo("vipdetail").AddUISprite("icon17", 6, new Vector2(0, -0.306f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                                    .AddTrigger<UI2DSprite>(new EventDelegate(() =>
                                    {
                                        ShowVipIntro();
                                    }))
                                    .AddBtnPunchScale<UI2DSprite>();
            btnVIPDetail.gameObject.AddGo("l").AddUISprite("recharge_vipprivilege", 8, Vector2.zero);

            var btnVIPGift = gameObject.AddGo("vipGift").AddUISprite("icon17", 6, new Vector2(-0.28f, -0.306f), new Vector4(48, 40, 48, 40), new Vector2(0.26f, 0.05f))
                                    .AddTrigger<UI2DSprite>(new EventDelegate(() =>
                                    {
                                        ShowVipIntro();
                                        RechargeVipIntroPop.Instance.ShowGift();
                                    }))
                                    .AddBtnPunchScale<UI2DSprite>();
            btnVIPGift.gameObject.AddGo("l").AddUISprite("recharge_vippackage", 8, Vector2.zero);


            gameObject.SetActive(false);
        }
        /// <summary>
        /// The request goes out before the popup opens, and the contents are filled in later, when
        /// a response is assigned to GetPayItemRP.
        /// </summary>
        public void Show()
        {
            new GetPayItemRQ().Send(true);
            Showup();
            // The open effect starts from the main page recharge button, the same point that Close
            // animates back to.
            EffectsUtil.AddShowEffect(this, Page.MainPage.Instance.gORecharge.transform.position);
        }

        public override void Close()
        {
            base.Close();
            // When the current page is the activity page, its pay red-bag container is refreshed
            // on close.
            if (BottomBar.Instance.CurPage == Page.ActivityPage.Instance)
            {
                Page.ActivityPage.Instance.ShowPayRedBagCon();
            }
            // The object is re-activated after base.Close and before the close effect is attached.
            gameObject.SetActive(true);
            EffectsUtil.AddCloseEffect(this, Page.MainPage.Instance.gORecharge.transform.position);
        }


        /// <summary>
        /// Reads _getPayItemRP without a null check, so calling this before a response is stored
        /// throws.
        /// </summary>
        public void Sync()
        {
            switch (_getPayItemRP.NextVipLevel)
            {
                case 2:NeedCur = 240; break;
                case 3:NeedCur = 200; break;
                case 4:NeedCur = 400; break;
                case 5:NeedCur = 800; break;
                case 6:NeedCur = 1400; break;
                case 7:NeedCur = 2600; break;
                case 8:NeedCur = 4800; break;
                case 9: NeedCur = 8800;break;
                case 10:NeedCur = 16200;break;
                case 11:NeedCur = 29800;break;
                case 12:NeedCur = 54800;break;
                case 13: NeedCur = 100800;break;
                case 14:NeedCur = 185400;break;
                case 15: NeedCur = 341000;break;
                
            }
            // The fill is the part of NeedCur already covered. With NextVipLevel 3, NeedCur is
            // 200, and a NextNeed of 50 gives (200 - 50) / 200 = 0.75. A NextNeed larger than
            // NeedCur makes the value negative.
            vipBarSprite.fillAmount = ((float)NeedCur - _getPayItemRP.NextNeed) / NeedCur;
            vipLLabel.gameObject.SetActive(true);

            vipLLabel.text = _getPayItemRP.VipLevel.ToString();
            vipRLabel.text = _getPayItemRP.NextVipLevel.ToString();
            vipTipLabel.text = string.Format(vipTipString, _getPayItemRP.NextNeed, "VIP" + _getPayItemRP.NextVipLevel);

            rechargeIntroList.Clear();

            // GameObject.Destroy defers removal to the end of the frame, so childCount stays fixed
            // during this loop. The new items below sit next to the old ones until that frame
            // ends.
            for (int i = 0; i < _panel.transform.childCount; i++)
            {
                GameObject.Destroy(_panel.transform.GetChild(i).gameObject);
            }

            var confPayVOs = _getPayItemRP.Items;
            for (int i = 0; i < confPayVOs.Count; i++)
            {
                var ri = _panel.gameObject.AddGo(string.Format("item{0}", i + 1)).AddComponent<RechargeIntro>();
                ri.Initialize();
                // Items fill three columns from left to right. Index 4 gives row 1, column 1, so x
                // = -0.275 + 0.275 = 0 and y = 0.109 - 0.219 = -0.11.
                int row = i / 3;
                int column = i % 3;
                ri.transform.SetPos(-0.275f + column * 0.275f, 0.109f - row * 0.219f);
                
                rechargeIntroList.Add(ri);

                var info = confPayVOs[i];

                // A null entry still gets an empty cell in the grid and the list, just without a
                // ConfPayVO.
                if (info == null)
                    continue;

                // MorePresentFlag is set for any item whose id appears in Buys, and always for id
                // 1. Nothing here clears it, so a flag already on the item stays set.
                if (_getPayItemRP.Buys.Contains(info.Id)) 
                    info.MorePresentFlag = true;
    
              if(info.Id==1)
                    info.MorePresentFlag = true;
            
                // ConfPayVO is assigned last, so the cell receives the item with the flag already
                // set above.
                ri.ConfPayVO = info;

            }

        }

        /// <summary>
        /// Passes the stored response to the VIP intro popup before showing it; before the first
        /// reply arrives that response is null.
        /// </summary>
        public void ShowVipIntro()
        {
            RechargeVipIntroPop.Instance.GetPayItemRP = GetPayItemRP;
            RechargeVipIntroPop.Instance.Show();
        }
    }
}
