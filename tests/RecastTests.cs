/*
 * Tests RecastPop, opened from the equip detail popup for slot 1. It shows the equip name in its
 * quality colour with RLevel, the stats two to a line, their sum marked full once it reaches
 * MaxVA, and the gold cost against the gold owned. Tapping icon15 sends RecastRQ, takes 3000 gold
 * and rerolls the stats within MaxVA. Closing after a reroll asks the server to refresh the hero
 * wearing the equip, and closing without one does not.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Game;
using Assets.Game.Component.Popup;
using Assets.Game.Prototype;
using Assets.Game.Util;
using Xunit;

public class RecastTests
{
    [Fact]
    public void RerollFromTheDetailPopupChangesTheStatsAndRefreshesTheHeroOnClose()
    {
        var world = Scene.World();
        world.Client.Gold = 5000;
        // The equip in slot 1 is worn by hero h1, whose Hid is the one the refresh request sends.
        world.Client.AllESlots[1] = new ESlot { HId = "h1", Equip = NewEquip("力道", 10, "根骨", 20, "身法", 5) };
        Scene.Login(world);
        EquipDetailPop.Instance.Show(1, null, true);
        Host.Event("click UI Root/equipDetailPop/recast");

        // Quality 2 picks MColors[2] and RLevel 3 gives the "+3".
        Assert.Equal(Res.MColors[2] + "剑 +3[-]", Scene.Text("recast/upbg/name"));
        Assert.Equal("力道+10      根骨+20\n身法+5" + new string(' ', 28), Scene.Text("recast/upbg/EA"));
        // 10 + 20 + 5 = 35 equals MaxVA, so the sum is marked full.
        Assert.Equal("属性总和 +35(满)", Scene.Text("recast/upbg/EASum"));
        Assert.Equal("[510800]消耗银两：[-][1a5b15]3000[-][510800](当前拥有：[-][1a5b15]5000[-][510800])[-]", Scene.Text("recast/downbg/goldCostLabel"));
        // Closing without a reroll sends no refresh request.
        Assert.DoesNotContain("CharInfoUpdateRQ", Scene.Output(() => RecastPop.Instance.Close()));
        Host.Event("click UI Root/equipDetailPop/recast");

        var output = Scene.Output(() => Scene.Tap("recast", "icon15"));

        Assert.Equal("server: RecastRQ {\"Id\":1,\"Type\":0}\n", output);
        var equip = GameRoot.Instance.CurClient.AllESlots[1].Equip;
        Assert.Equal(new[] { "力道", "根骨", "身法" }, equip.VA.Select(ea => ea.Name));
        // The reroll keeps the stat names in order and never exceeds MaxVA 35.
        Assert.True(equip.VA.Sum(ea => ea.Value) <= 35);
        // 5000 − 3000 leaves 2000, which the label then shows in colour d21807.
        Assert.Equal(2000, GameRoot.Instance.CurClient.Gold);
        Assert.Contains("[d21807]2000[-]", Scene.Text("recast/downbg/goldCostLabel"));
        Assert.Equal("server: CharInfoUpdateRQ {\"Hid\":\"h1\"}\n", Scene.Output(() => RecastPop.Instance.Close()));
        Assert.True(EquipDetailPop.Instance.gameObject.activeSelf);

        Scene.Tap("recast", "icon16");
        // icon16 does nothing but set this notice.
        Assert.Equal("敬请期待", GameRoot.Instance.ErrorInfo);
    }

    [Fact]
    public void StatsAreLaidOutTwoALineAndTheSumIsFullOnlyAtMaxVA()
    {
        Scene.Login();
        RecastPop.Instance.Equip = NewEquip("力道", 10);
        Assert.Equal("力道+10", Scene.Text("recast/upbg/EA"));
        Assert.Equal("属性总和 +10", Scene.Text("recast/upbg/EASum"));
        RecastPop.Instance.Equip = NewEquip("力道", 10, "根骨", 20);
        Assert.Equal("力道+10      根骨+20", Scene.Text("recast/upbg/EA"));
        RecastPop.Instance.Equip = NewEquip("力道", 10, "根骨", 20, "身法", 5, "悟性", 1);
        Assert.Equal("力道+10      根骨+20\n身法+5      悟性+1", Scene.Text("recast/upbg/EA"));
        // 36 is above MaxVA 35 and is still marked full, so the mark means at or above MaxVA.
        Assert.Equal("属性总和 +36(满)", Scene.Text("recast/upbg/EASum"));
    }

    /// <summary>A quality 2, level 5 equip with RLevel 3 and MaxVA 35, holding these stats.</summary>
    private static Equip NewEquip(params object[] stats)
    {
        var va = new List<EA>();
        // Arguments come in name, value pairs, so their count must be even.
        for (int i = 0; i < stats.Length; i += 2)
            va.Add(new EA { Name = (string)stats[i], Value = (int)stats[i + 1] });
        return new Equip { Eid = 2001, Name = "剑", Quality = 2, Level = 5, RLevel = 3, MaxVA = 35, VA = va };
    }
}
