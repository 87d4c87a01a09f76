/*
 * Builds and drives a popup, created on first use, for re-rolling an equipment item's secondary
 * attributes. Show stores the slot id and calls Sync. Sync looks up that slot on the current
 * client and assigns its Equip, and the Equip setter refills the name, cell, attribute, sum and
 * cost labels that Initialize built once. The recast button sets a pending flag and asks GameRoot
 * to recast that slot. Close sends a character info update if the flag is set and the slot has a
 * hero id, clears the flag and reopens the equipment detail popup for the same slot.
 */
using Assets.Game.Message;
using Assets.Game.Prototype;
using Assets.Game.Util;
using System.Text;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    public class RecastPop : Pop
    {
        /// <summary>
        /// Single instance, created on the first read of Instance and reused afterwards.
        /// </summary>
        private static RecastPop _instance;
        private int _id;
        /// <summary>
        /// Set by the recast button and read by Close, which sends the character refresh only when
        /// a recast was requested since the flag was last cleared.
        /// </summary>
        private bool _recastRequested;

        public static RecastPop Instance
        {
            get
            {
                if (_instance != null) return _instance;
                // The popup is parented under the first UIRoot and initialized at once, so the
                // first caller gets a fully built but hidden popup.
                _instance = Extension.AddGo(UIRoot.list[0].gameObject, "recast", "POP").AddComponent<RecastPop>();
                _instance.Initialize();
                return _instance;
            }
        }

        private Equip _equip;
        public Equip Equip
        {
            get { return _equip; }
            set
            {
                _equip = value;
                // Every line below reads _equip, so assigning null would throw; Sync only assigns
                // non-null equipment.
                _nameLabel.text = string.Format("{0}{1} +{2}[-]", Res.MColors[_equip.GetQColor()], _equip.Name, _equip.RLevel);
                _cell.Sync(_equip);
                StringBuilder sb = new StringBuilder();
                int sum = 0;
                // Lays the attribute texts out two per line. Even indexes are followed by six
                // spaces and odd ones by a newline. The last gets no separator unless it is index
                // 2, which gets 28 spaces. Four attributes give A0, spaces, A1, newline, A2,
                // spaces, A3; three give A0, spaces, A1, newline, A2 and 28 spaces.
                for (int i = 0; i < _equip.VA.Count; i++)
                {
                    sb.Append(_equip.VA[i].ToTxt());
                    if (i != _equip.VA.Count - 1)
                        sb.Append(i % 2 == 0 ? string.Empty.PadRight(6) : "\n");
                    else if (i == 2)
                        sb.Append(string.Empty.PadRight(28));
                    // The total of the displayed values is compared with MaxVA to decide whether
                    // the full marker is appended.
                    sum += _equip.VA[i].Value;
                }
                _EALabel.text = sb.ToString();
                _EASumLabel.text = "属性总和 +" + sum;
                if (sum >= _equip.MaxVA)
                    _EASumLabel.text += "(满)";
                StringBuilder sbCost = new StringBuilder();
                // Cost grows linearly with equipment level, so level 5 costs 3000. The owned
                // amount is drawn in the second colour only when gold is below that cost.
                int cost = _equip.Level * 600;
                int gold = GameRoot.Instance.CurClient.Gold;
                string color = "1a5b15";
                if (gold >= cost)
                    color = "1a5b15";
                else
                    color = "d21807";
                _costLabel.text = string.Format("[510800]消耗银两：[-][1a5b15]{0}[-][510800](当前拥有：[-]{1}[510800])[-]", cost, string.Format("[{0}]{1}[-]",color,gold));
            }
        }



        private UI2DSprite upBg;
        private UILabel _nameLabel;
        private EquipCell _cell;
        private UILabel _EALabel;
        private UILabel _EASumLabel;

        private UI2DSprite downBg;
        private UILabel _costTitleLabel;
        private UILabel _costLabel;

        /// <summary>
        /// Builds the whole layout once; later calls stop at the IsInitialize guard. The labels get
        /// placeholder texts that the Equip setter overwrites.
        /// </summary>
        public override void Initialize()
        {
            if (IsInitialize)
                return;
            base.Initialize();

            gameObject.transform.SetPos(0, 0.04f);

            GameObject goFrame = gameObject.AddGo("b");
            goFrame.AddUISprite("icon23", 4, Vector2.zero, new Vector4(48, 48, 48, 48), new Vector2(0.98f, 0.60f));


            UI2DSprite spFrame = gameObject.AddGo("b").AddUISprite("icon20", 2, Vector2.zero, new Vector4(30, 30, 30, 30), new Vector2(0.98f, 0.60f));
            // The inner frame is made smaller in pixels than the outer border sprite of the same
            // nominal size.
            spFrame.width -= 60;
            spFrame.height -= 56;

            UILabel lbTitle = gameObject.AddGo("title").AddTTLabel(Res.LiTi, 0.03f, new Vector2(0, 0.24f));
            lbTitle.text = "装备洗练";
            lbTitle.gameObject.AddGo("b").AddUISprite("icon58", 4, Vector2.zero, new Vector4(225, 0, 225, 0), new Vector2(0.14f, 0.04f));

            var btnClose = gameObject.AddGo("b").AddUISprite("icon41", 6, new Vector2(0.41f, 0.24f))
                        .AddTrigger<UI2DSprite>(new EventDelegate(() => { Close(); }))
                        .AddBtnPunchScale<UI2DSprite>();


            upBg = gameObject.AddGo("upbg").AddUISprite("icon19", 18, new Vector2(0f, 0.083f), new Vector4(30, 30, 30, 30), new Vector2(0.796f, 0.25f));

            _nameLabel = upBg.gameObject.AddGo("name").AddTTLabel(Res.Msyh, 0.018f, new Vector2(0f, 0.104f));
            _nameLabel.spacingX = 2;
            _nameLabel.fontStyle = FontStyle.Bold;
            _nameLabel.text = "23";

            _cell = upBg.gameObject.AddGo("cell").AddComponent<EquipCell>();
            _cell.Initialize();
            _cell.transform.SetPos(0, 0.053f);
            _cell.EnableClick = false;

            _EALabel = upBg.gameObject.AddGo("EA").AddTTLabel(Res.Msyh, 0.019f, new Vector2(0f, -0.048f));
            _EALabel.color = Extension.ParseColor("510800");
            _EALabel.spacingY = 12;
            _EALabel.text = "力道+1111";

            _EASumLabel = upBg.gameObject.AddGo("EASum").AddTTLabel(Res.Msyh, 0.019f, new Vector2(0f, -0.094f));
            _EASumLabel.color = Extension.ParseColor("216483");
            _EASumLabel.fontStyle = FontStyle.Bold;
            _EASumLabel.text = "属性总和+44444";

            
            downBg = gameObject.AddGo("downbg").AddUISprite("icon19", 18, new Vector2(0f, -0.129f), new Vector4(30, 30, 30, 30), new Vector2(0.796f, 0.147f));
            downBg.width -= 26;
            downBg.height -= 26;
            _costTitleLabel = downBg.gameObject.AddGo("goldCostTitle").AddTTLabel(Res.Msyh, 0.019f, new Vector2(0f, 0.030f));
            _costTitleLabel.color = Extension.ParseColor("216483");
            _costTitleLabel.fontStyle = FontStyle.Bold;
            _costTitleLabel.text = "洗练可以重新分配装备副属性";
            _costLabel = downBg.gameObject.AddGo("goldCostLabel").AddTTLabel(Res.Msyh, 0.019f, new Vector2(0f, -0.017f));
            _costLabel.text = string.Format("[510800]消耗银两：[-][1a5b15]{0}[-][510800](当前拥有：[-]{1}[510800])[-]", "111", string.Format("[{0}]{1}[-]", "1a5b15", "2222"));

            // The recast request uses the slot id stored by Show, so a click before any Show sends
            // the default id 0.
            var btnJX = gameObject.AddGo("b").AddUISprite("icon15", 6, new Vector2(0f, -0.24f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                        .AddTrigger<UI2DSprite>(new EventDelegate(() => { 
                            _recastRequested = true;GameRoot.Instance.WannaRecast(_id, 0);}))
                        .AddBtnPunchScale<UI2DSprite>();

            btnJX.gameObject.AddGo("l").AddUISprite("label28", 8, Vector2.zero);

            // This second button only posts a message through ErrorInfo and is deactivated right
            // after it is built.
            btnJX = gameObject.AddGo("b").AddUISprite("icon16", 6, new Vector2(0.2f, -0.24f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                      .AddTrigger<UI2DSprite>(new EventDelegate(() => { GameRoot.Instance.ErrorInfo = "敬请期待"; }))

                      .AddBtnPunchScale<UI2DSprite>(); 

            btnJX.gameObject.AddGo("l").AddUISprite("label7", 8, Vector2.zero);

            btnJX.gameObject.SetActive(false);

            // The popup starts hidden; Show makes it visible.
            gameObject.SetActive(false);

        }

        /// <summary>
        /// Showup runs before _id is replaced, and Sync then fills the labels from the new slot.
        /// </summary>
        public void Show(int id)
        {
            Showup(false);
            _id = id;
            Sync();
        }

        /// <summary>
        /// The early return when there is no client also skips clearing the flag and reopening the
        /// detail popup, so a pending request carries over to a later Close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if (GameRoot.Instance.CurClient == null) return;
            // AllESlots is indexed by the same id that Show received, and the slot's hero id
            // decides whether a refresh is sent.
            var hid = GameRoot.Instance.CurClient.AllESlots[_id].HId;
            if (_recastRequested && !string.IsNullOrEmpty(hid))
                new CharInfoUpdateRQ { Hid = hid }.Send(false);
            _recastRequested = false;
            EquipDetailPop.Instance.Show(_id, null, true);
        }


        public void Sync()
        {
            // An id of zero or below leaves the labels unchanged, as does a missing slot or a slot
            // without equipment.
            if (_id <= 0) return;
            Equip equipment = null;
            var slot = GameRoot.Instance.CurClient.AllESlots[_id];
            if (slot != null)
                equipment = slot.Equip;
            if (equipment != null)
                Equip = equipment;
        }
    }

}
