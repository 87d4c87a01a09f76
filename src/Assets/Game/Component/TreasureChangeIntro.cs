/*
 * Builds a row offering a replacement treasure: a framed background, a TreasureCell for the
 * candidate, its name and a wear button. SyncTreasureChange keeps both ids but shows only the
 * second, and Wear sends both in a TreasureChangeRQ before closing TreasureChangePop.
 */
using Assets.Game.Prototype;
using UnityEngine;
using Assets.Game.Util;
using Assets.Game.Message;
using Assets.Game.Component.Popup;

namespace Assets.Game.Component
{
    public class TreasureChangeIntro:JXComponent
    {
        private TreasureCell _cell;
        private UILabel _contentLabel;
        private int _id1;
        private int _id2;

        public GameObject BtnWear { get; private set; }

        public UI2DSprite BtnWearSprite { get; private set; }

        public override void Initialize()
        {
            var bg = gameObject.AddGo("bgborder").AddUISprite("icon18", 18, new Vector2(), new Vector4(48, 48, 48, 48), new Vector2(0.83f,0.155f)).AddCollider();

            bg.gameObject.AddComponent<UIDragScrollView>();

            var content = bg.gameObject.AddGo("bg").AddUISprite("icon20", 4, Vector2.zero, new Vector4(30, 30, 30, 30), new Vector2(0.83f,0.155f));

            // Shrinks the inner panel by 26 pixels in each dimension so the outer frame shows
            // around it.
            content.width -= 26;

            content.height -= 26;

            _cell = gameObject.AddGo("cell").AddComponent<TreasureCell>();

            _cell.Initialize();

            _cell.transform.SetPos(-0.309f, 0.001f);

            _contentLabel = gameObject.AddGo("l").AddTTLabel(Res.Msyh, 0.020f, new Vector2(-0.202f, 0.037f), UIWidget.Pivot.TopLeft);

            _contentLabel.depth = 20;

            // With a fixed width of 630 and ResizeHeight, long names wrap and the label grows
            // downward from its top-left pivot.
            _contentLabel.overflowMethod = UILabel.Overflow.ResizeHeight;

            _contentLabel.width = 630;

            _contentLabel.spacingY = 10;

            BtnWear = gameObject.AddGo("BtnWear");

            BtnWear.AddUISprite("icon15", 24, new Vector2(0.28f, 0.027f), new Vector4(48, 40, 48, 40), new Vector2(0.20f, 0.05f)).AddTrigger<UI2DSprite>(new EventDelegate(Wear)).AddBtnPunchScale();

            BtnWearSprite = BtnWear.AddGo("l").AddUISprite("label29", 26);
        }

        public void SyncTreasureChange(int id1, int id2)
        {
            _id1 = id1;
            _id2 = id2;
            // Only CimId is set on this Cimelia; setting Treasure as well as calling Sync lets a
            // tap on the cell, still type 1 from its Initialize, open TreasurePop for id2.
            var cimelia = new Cimelia { CimId = id2 };
            _cell.Treasure = cimelia;
            _cell.Sync(cimelia);
            _contentLabel.text = Res.Treasures[id2].name;
        }
        
        public void Wear()
        {
            new TreasureChangeRQ { Id1 = _id1, Id2 = _id2 }.Send();
            TreasureChangePop.Instance.Close();
        }
    }

}
