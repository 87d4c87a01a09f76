/*
 * Shows one treasure as a tappable tile made of a border sprite, a quality background and up to
 * five seal markers, all built by Initialize as children of the border sprite. Initialize must run
 * before the Treasure setter or Sync, because both write to the sprites it creates. Treasure
 * stores the item and sets both sprites. Sync sets the same sprites and the seal markers but
 * stores nothing, so a caller that wants the tap to work sets Treasure as well. OnTap hands the
 * stored treasure to a popup chosen by type.
 */
using System;
using Assets.Game.Util;
using Assets.Game.Component.Popup;
using Assets.Game.Prototype;
using UnityEngine;

namespace Assets.Game.Component
{
    public class TreasureCell : JXComponent
    {
        private UI2DSprite _borderSprite;
        public UI2DSprite bgSprite;
        public UILabel NameLabel;
        private UI2DSprite Seal1;
        private UI2DSprite Seal2;
        private UI2DSprite Seal3;
        private UI2DSprite Seal4;
        private UI2DSprite Seal5;
        /// <summary>
        /// Selects what OnTap does: 1, the value Initialize sets, opens TreasurePop with the whole
        /// treasure; 2 opens TreasureChangePop with its CimId; 3 or any other value does nothing.
        /// </summary>
        public int type;
        private Cimelia _treasure;

        public Cimelia Treasure
        {
            get { return _treasure; }
            set
            {
                _treasure = value;
                // CimId picks both the border sprite name and the Res.Treasures entry whose
                // quality names the background, e.g. CimId 4 with quality 2 gives "Treasure_4" and
                // "q2"; value must not be null and CimId must be a key of Res.Treasures.
                _borderSprite.sprite2D = Res.SpriteGet(string.Format("Treasure_{0}", value.CimId));
                bgSprite.sprite2D = Res.SpriteGet(string.Format("q{0}", Res.Treasures[value.CimId].quality));
            }
        }
        
        public override void Initialize()
        {
            // The border sprite is the tap target, so the whole tile responds through OnTap.
            _borderSprite = gameObject.AddGo("trea").AddUISprite("Treasure_1", 5, new Vector2(), new Vector4(), new Vector2(0.167f, 0.094f)).AddTrigger<UI2DSprite>(new EventDelegate(OnTap));

            bgSprite = _borderSprite.gameObject.AddGo("treabg").AddUISprite("q1", 5, new Vector2(), new Vector4(), new Vector2(0.167f, 0.094f));

            var sprite = _borderSprite.gameObject.AddGo("S1").AddUISprite("Treasure_Icon1", 7, new Vector2(-0.0074f,-0.042f));
          
            // The five markers are children of the icon sprite and sit 0.03 apart, from -0.058 to
            // 0.062, so the shown ones fill from the left.
            Seal1 = sprite.gameObject.AddGo("S1").AddUISprite("Treasure_Feng1", 8, new Vector2(-0.058f, 0f));

            Seal2 = sprite.gameObject.AddGo("S1").AddUISprite("Treasure_Feng2", 8, new Vector2(-0.028f, 0f));

            Seal3 = sprite.gameObject.AddGo("S1").AddUISprite("Treasure_Feng3", 8, new Vector2(0.002f, 0f));

            Seal4 = sprite.gameObject.AddGo("S1").AddUISprite("Treasure_Feng4", 8, new Vector2(0.032f, 0f));

            Seal5 = sprite.gameObject.AddGo("S1").AddUISprite("Treasure_Feng5", 8, new Vector2(0.062f, 0f));

            type = 1;
        }

        public void Sync(Cimelia cimelia)
        {
            // Every marker is hidden first, so a tile reused for a treasure with fewer seals drops
            // the extra ones.
            Seal1.gameObject.SetActive(false);

            Seal2.gameObject.SetActive(false);

            Seal3.gameObject.SetActive(false);

            Seal4.gameObject.SetActive(false);

            Seal5.gameObject.SetActive(false);

            _borderSprite.sprite2D = Res.SpriteGet(string.Format("Treasure_{0}", cimelia.CimId));

            bgSprite.sprite2D = Res.SpriteGet(string.Format("q{0}", Res.Treasures[cimelia.CimId].quality));

            // "a,b,c" shows three markers, an empty seals string none, and anything beyond five is
            // not shown.
            var seals = Res.Treasures[cimelia.CimId].seals.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (seals.Length > 0)
            {
                Seal1.gameObject.SetActive(true);
            }
            if (seals.Length > 1)
            {
                Seal2.gameObject.SetActive(true);
            }
            if (seals.Length > 2)
            {
                Seal3.gameObject.SetActive(true);
            }
            if (seals.Length > 3)
            {
                Seal4.gameObject.SetActive(true);
            }
            if (seals.Length > 4)
            {
                Seal5.gameObject.SetActive(true);
            }
        }

        public void OnTap()
        {
            if(type==1)
            {
                TreasurePop.Instance.Showpacket(_treasure);
            }
            else if(type==2)
            {
                TreasureChangePop.Instance.ShowEquipChange(_treasure.CimId);
            }
            else if(type==3)
            {
                return;
            }
        }
    }
}
