/*
 * Builds a VIP gift row with a title and a claim button. sync fills in four reward cells for a
 * given level from Res.VipGifts: gold, a gem item, stones and a Ptg count. The claim button calls
 * GetVipGift with whatever level the latest sync stored.
 */
using System;
using Assets.Game.Util;
using UnityEngine;
using Assets.Game.Message;

public class VipGiftIntro : Assets.Game.Component.JXComponent
{
    private int VipLevel;
    private GameObject bgVipGift;
    private UILabel GiftLabel;

    public VipGiftIntro()
    {
    }

    public override void Initialize()
    {
        bgVipGift = gameObject.AddGo("bgVipGift");

        bgVipGift.AddUISprite("icon18", 15, Vector2.zero, new Vector4(48, 48, 48, 48), new Vector2(0.787f, 0.147f)).gameObject.AddComponent<UIDragScrollView>().AddCollider<UIDragScrollView>(Vector3.one);

        var Bg = bgVipGift.AddGo("bg").AddUISprite("icon20", 14, Vector2.zero, new Vector4(30, 30, 30, 30), new Vector2(0.787f, 0.147f));

        GiftLabel = bgVipGift.AddGo("label").AddTTLabel(Res.Msyh, 0.021f, new Vector2(-0.157f, 0.0484f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);

        GiftLabel.overflowMethod = UILabel.Overflow.ClampContent;

        GiftLabel.width = 450;

        GiftLabel.fontStyle = FontStyle.Bold;

        GiftLabel.alignment = NGUIText.Alignment.Left;

        GiftLabel.text = "[510800]VIP1级福利礼包";

        var GetBtn = bgVipGift.AddGo("get").AddUISprite("icon15", 16, new Vector2(0.281f, -0.011f), new Vector4(48, 40, 48, 40), new Vector2(0.18f, 0.05f));
        
        var GetLabel = GetBtn.gameObject.AddGo("tip1").AddUISprite("Hd_label8", 17);

        // The lambda reads the VipLevel field when tapped, not when created, so it uses the level
        // from the most recent sync; before any sync it is 0.
        GetBtn.AddTrigger(new EventDelegate(()=> { GetVipGift(VipLevel); }), new Vector2()).AddBtnPunchScale();
    }

    public void sync(int level)
    {
        VipLevel = level;

        for (int index = 0; index < 4;++index )
        {
            GiftLabel.text = string.Format("[510800]VIP{0}级福利礼包", level);

            var bgCell = bgVipGift.AddGo("cell");

            // Cells are spaced 0.138 apart starting at -0.3, giving x positions -0.3, -0.162,
            // -0.024 and 0.114 for index 0 to 3.
            var cell = bgCell.gameObject.AddGo("cell").AddUISprite("q0", 15, new Vector2(-0.3f + index * 0.138f, -0.011460f ));

            var sprite = cell.gameObject.AddGo("b").AddUISprite("moneyrechage", 14, new Vector2(), new Vector4(), new Vector2(0.121f, 0.068f));
 
            var label = cell.gameObject.AddGo("tip").AddTTLabel(Res.Msyh, 0.0175f, new Vector2(0f, -0.0271f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);

            label.overflowMethod = UILabel.Overflow.ClampContent;

            label.alignment = NGUIText.Alignment.Right;

            label.width = 130;

            label.text = string.Empty;

            
            if (index == 0)
            {
                sprite.sprite2D = Res.MuiSprites_2["icon110"];

                // The gold text is left empty when level has no Res.VipGifts entry; cells 1 to 3
                // index the entry directly, so sync needs the key to exist.
                if (Res.VipGifts.ContainsKey(level))
                {
                    label.text = Res.VipGifts[level].Gold;
                }

            }
            else if (index == 1)
            {
                // The gem sprite name comes from the entry's Gemlevel, e.g. Gemlevel 3 selects
                // "item3" from MuiSprites_3, and the count shown is always 1.
                string s = string.Format("item{0}", Res.VipGifts[level].Gemlevel);

                sprite.sprite2D = Res.MuiSprites_3[s];

                label.text = "1";
            }
            else if (index == 2)
            {
                sprite.sprite2D = Res.MuiSprites_3["item17"];

                label.text = Res.VipGifts[level].Stone.ToString();
            }
            else if (index == 3)
            {
                // A zero Ptg hides this cell; its sprite and text are still set.
                if (Res.VipGifts[level].Ptg == 0)
                {
                    cell.gameObject.SetActive(false);
                }

                sprite.sprite2D = Res.MuiSprites_3["item18"];

                label.text=Res.VipGifts[level].Ptg.ToString();
            }

        } 
    }

    public void GetVipGift(int level)
    {
        var rq = new VipRQ();

        rq.Action = 1;

        rq.Level = level;

        rq.Send(true);

        // The same request is sent twice with the same Level, first with Action 1 and then with
        // Action 2.
        rq.Action = 2;

        rq.Send(true);

    }
}
