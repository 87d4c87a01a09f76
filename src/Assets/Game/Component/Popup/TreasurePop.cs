/*
 * Shows one Cimelia in a small popup: its TreasureCell, and its name looked up in Res.Treasures by
 * CimId.
 */
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// Treasure detail: its tile, which ignores taps, and its name.
    /// </summary>
    public class TreasurePop : Pop
    {
        private static TreasurePop _instance;

        public static TreasurePop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<TreasurePop>("treasurePop");
                return _instance;
            }
        }

        private TreasureCell _cell;
        private UILabel _nameLabel;

        public override void Initialize()
        {
            base.Initialize();
            AddFrame(new Vector2(0.6f, 0.3f));
            _cell = gameObject.AddGo("cell").AddComponent<TreasureCell>();
            _cell.Initialize();
            // Set once here; every Showpacket reuses this same cell with this type.
            _cell.type = 3;
            _cell.transform.SetPos(0, 0.03f);
            _nameLabel = gameObject.AddGo("name").AddTTLabel(Res.Msyh, 0.02f, new Vector2(0, -0.1f));
            _nameLabel.color = Extension.ParseColor("510800");
        }

        public void Showpacket(Cimelia cimelia)
        {
            _cell.Treasure = cimelia;
            _cell.Sync(cimelia);
            // CimId must be a key of Res.Treasures, or the indexer throws KeyNotFoundException
            // before Showup is reached.
            _nameLabel.text = Res.Treasures[cimelia.CimId].name;
            Showup(false);
        }
    }
}
