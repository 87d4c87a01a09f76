/*
 * Tests RechargePop: the VIP progress bar and labels, the grid of packs, payment for a tapped
 * pack, the VIP gift rows and the close effect. Most tests log in and open the shop by clicking
 * "recharge" on the main page. ShopTests sets the reply data directly when only the bar is
 * checked. Payments are checked through the last recorded Android call, and claims through
 * Scene.Output.
 */
using System.Linq;
using Assets.Game.Component;
using Assets.Game.Component.Page;
using Assets.Game.Component.Popup;
using Assets.Game.Message;
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void ShopShowsVipProgressAndPaysForATappedPack()
    {
        var world = Scene.World();
        world.VipLevel = 3;
        world.NextNeed = 100;
        Scene.Login(world);

        Host.Event("click UI Root/MainPage/recharge");

        // VIP level 3 with 100 still needed gives a three-quarter bar, with 3 on the left label
        // and 4 on the right.
        Assert.Equal(0.75f, Scene.Get<UI2DSprite>("rechargePop/vipbarbg/vipbar").fillAmount);
        Assert.Equal("3", Scene.Text("rechargePop/vipbarbg/vipl"));
        Assert.Equal("4", Scene.Text("rechargePop/vipbarbg/vipr"));
        Assert.Equal("[500800]再充值 [fee600]100[-]元宝 即可成为 [fee600]VIP4[-][-]", Scene.Text("rechargePop/vipbarbg/vipTip"));
        // The grid holds one cell for each item in the world.
        Assert.Equal(world.Items.Count, Scene.Child("rechargePop/g").transform.childCount);

        // With no channel set, a tapped pack pays through startPayActivity: item2 is 6 for 元宝 and
        // item1 is 30 for 月卡.
        Host.Event("click UI Root/rechargePop/g/item2/bg");
        Assert.Equal("startPayActivity(FENNOREX, 6, 1, tester, 元宝, 2)", AndroidJavaObject.Calls.Last());
        Host.Event("click UI Root/rechargePop/g/item1/bg");
        Assert.Equal("startPayActivity(FENNOREX, 30, 1, tester, 月卡, 1)", AndroidJavaObject.Calls.Last());
    }

    [Fact]
    public void PackOneAndBoughtPacksAreFlaggedInRowsOfThree()
    {
        Scene.Login().Bought.Add(4);

        Host.Event("click UI Root/MainPage/recharge");

        var cells = RechargePop.Instance.rechargeIntroList;
        // Pack 1 is always flagged and pack 4 because it is bought. A set flag hides the cell's
        // present marker and a clear flag shows it.
        Assert.Equal(new[] { true, false, false, true, false }, cells.Take(5).Select(c => c.ConfPayVO.MorePresentFlag));
        Assert.False(Scene.Child("rechargePop/g/item1/bg/present").activeSelf);
        Assert.True(Scene.Child("rechargePop/g/item2/bg/present").activeSelf);
        // Offsets are fractions of 1080 × 1920. The third cell sits at x 297, and the fifth starts
        // the second row at x 0, y −211.2, so rows hold three cells.
        Assert.Equal(0.275 * 1080, cells[2].transform.localPosition.x, 2);
        Assert.Equal(0, cells[4].transform.localPosition.x, 2);
        Assert.Equal(-0.11 * 1920, cells[4].transform.localPosition.y, 2);
    }

    [Fact]
    public void NeedCurStepsByNextLevelAndKeepsTheLastOutsideTwoToFifteen()
    {
        Scene.Login();
        var bar = Scene.Get<UI2DSprite>("rechargePop/vipbarbg/vipbar");

        RechargePop.Instance.GetPayItemRP = new GetPayItemRP { NextVipLevel = 2, NextNeed = 60 };
        Assert.Equal(0.75f, bar.fillAmount);
        RechargePop.Instance.GetPayItemRP = new GetPayItemRP { NextVipLevel = 3, NextNeed = 50 };
        Assert.Equal(0.75f, bar.fillAmount);
        // Level 16 lies outside 2 to 15, so the bar keeps the level-3 step and only the new
        // NextNeed moves the fill.
        RechargePop.Instance.GetPayItemRP = new GetPayItemRP { NextVipLevel = 16, NextNeed = 100 };
        Assert.Equal(0.5f, bar.fillAmount);
    }

    [Fact]
    public void VipGiftRowsShowTheConfigAndClaimWithTheirLevel()
    {
        Scene.Login();
        Host.Event("click UI Root/MainPage/recharge");
        Host.Event("click UI Root/rechargePop/vipGift");

        var row3 = Cells("rechargeVipIntroPop/gift/row3/bgVipGift");
        // Row 3 has four cells. The fourth has a count of 0 and is hidden, while the fourth cell
        // of row 5 is shown.
        Assert.Equal(new[] { "icon110", "item2", "item17", "item18" }, row3.Select(c => c.GetChild(0).GetComponent<UI2DSprite>().sprite2D.name));
        Assert.Equal(new[] { "300", "1", "30", "0" }, row3.Select(c => c.GetChild(1).GetComponent<UILabel>().text));
        Assert.False(row3[3].gameObject.activeSelf);
        Assert.True(Cells("rechargeVipIntroPop/gift/row5/bgVipGift")[3].gameObject.activeSelf);

        var output = Scene.Output(() => Host.Event("click UI Root/rechargeVipIntroPop/gift/row3/bgVipGift/get"));
        // Claiming sends VipRQ Action 1 and then Action 2, both with the row's Level 3.
        Assert.Equal("server: VipRQ {\"Action\":1,\"Level\":3}\nserver: VipRQ {\"Action\":2,\"Level\":3}\n", output);
    }

    [Fact]
    public void CloseHidesTheShopAfterItsEffectAndShowsTheRedBagOnTheActivityPage()
    {
        Scene.Login();
        Host.Event("click UI Root/MainPage/recharge");
        // With the activity page current, closing the shop shows that page's payRedBag container.
        BottomBar.Instance.CurPage = ActivityPage.Instance;

        RechargePop.Instance.Close();

        // Close starts the effect first, so the shop stays active until the 0.4 s wait ends.
        Assert.True(RechargePop.Instance.gameObject.activeSelf);
        Assert.True(Scene.Child("ActivityPage/payRedBagCon").activeSelf);
        Host.Event("wait 0.4");
        Assert.False(RechargePop.Instance.gameObject.activeSelf);
    }

    /// <summary>The four reward cells of a VIP gift row.</summary>
    private static Transform[] Cells(string row)
    {
        var transform = Scene.Child(row).transform;
        // Only children named "cell" are kept, and from each one its first child, in sibling
        // order.
        return Enumerable.Range(0, transform.childCount).Select(transform.GetChild)
            .Where(t => t.gameObject.name == "cell").Select(t => t.GetChild(0)).ToArray();
    }
}
