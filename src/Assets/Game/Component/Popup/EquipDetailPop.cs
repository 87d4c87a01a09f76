/*
 * Shows one equip's details in a single reusable popup. Show fills the coloured name, an EquipCell
 * and one line per VA entry, and it remembers the slot id so the reroll button can open RecastPop
 * for that slot. The cell's own tap is switched off, and the reroll button appears only when own
 * is true.
 */
using System.Linq;
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// Equip detail: name, cell and stats; an owned equip gets the reroll button.
    /// </summary>
    public class EquipDetailPop : Pop
    {
        private static EquipDetailPop _instance;

        public static EquipDetailPop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<EquipDetailPop>("equipDetailPop");
                return _instance;
            }
        }

        private int _id;
        private UILabel _nameLabel;
        private EquipCell _cell;
        private UILabel _eaLabel;
        private GameObject _btnRecast;

        public override void Initialize()
        {
            base.Initialize();
            AddFrame(new Vector2(0.8f, 0.45f));
            _nameLabel = gameObject.AddGo("name").AddTTLabel(Res.Msyh, 0.02f, new Vector2(0, 0.17f));
            _nameLabel.fontStyle = FontStyle.Bold;
            _cell = gameObject.AddGo("cell").AddComponent<EquipCell>();
            _cell.Initialize();
            _cell.transform.SetPos(0, 0.09f);
            _cell.EnableClick = false;
            _eaLabel = gameObject.AddGo("EA").AddTTLabel(Res.Msyh, 0.019f, new Vector2(0, -0.03f));
            _eaLabel.color = Extension.ParseColor("510800");
            _btnRecast = gameObject.AddGo("recast");
            _btnRecast.AddUISprite("icon15", 6, new Vector2(0, -0.17f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                .AddTrigger(new EventDelegate(() => { RecastPop.Instance.Show(_id); })).AddBtnPunchScale();
            _btnRecast.AddGo("l").AddUISprite("label28", 8);
        }

        /// <summary>
        /// Shows the given equip, or the one in slot id when equip is null.
        /// </summary>
        public void Show(int id, Equip equip, bool own)
        {
            _id = id;
            if (equip == null)
                equip = GameRoot.Instance.CurClient.AllESlots[id].Equip;
            // With GetQColor() 2 and RLevel 3, this gives "[0070dd]<Name> +3[-]", where [-] ends
            // the colour.
            _nameLabel.text = string.Format("{0}{1} +{2}[-]", Res.MColors[equip.GetQColor()], equip.Name, equip.RLevel);
            _cell.Sync(equip);
            // Each entry becomes one line. An empty VA leaves the label empty.
            _eaLabel.text = string.Join("\n", equip.VA.Select(ea => ea.ToTxt()).ToArray());
            _btnRecast.SetActive(own);
            Showup(false);
        }
    }
}
