/*
 * Tests PopularityIntro, a popularity-shop row that shows an item with its costs and asks for
 * confirmation before exchanging it. Each test logs in, builds the row as a named child of the
 * first UIRoot so that Scene paths reach it, and sets its PopularityShopData. Clicking "getbg"
 * opens ConfirmPop. Its right button sends the exchange and its left button cancels. The row is
 * destroyed at the end.
 */
using Assets.Game.Component;
using Assets.Game.Component.Popup;
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;
using Xunit;

public class PopularityTests
{
    [Fact]
    public void RowConfirmsBeforeSendingTheExchangeAndCancelSendsNothing()
    {
        var row = NewRow(0);

        Assert.Equal("item35", Scene.Sprite("popularityRow/border/picborder/pic"));
        // A count of 0 is shown as X1; RowShowsAPositiveCount shows that 3 gives X3.
        Assert.Equal("X1", Scene.Text("popularityRow/border/picborder/count"));
        Assert.Equal("洗髓丹", Scene.Text("popularityRow/border/name"));
        Assert.Equal("提升根骨", Scene.Text("popularityRow/border/desbg/des"));
        Assert.Equal("声望：40 熔炼值：25", Scene.Text("popularityRow/border/cost"));

        Host.Event("click UI Root/popularityRow/border/getbg");
        // The question names the reforge value 25 before the popularity 40, the reverse of the
        // cost label.
        Assert.Equal("是否消耗25点熔炼值和40点声望兑换该物品", Scene.Text("confirmPop/text"));
        // Confirming sends GetOpponentRQ Type 6 with the item id as the string "35", then closes
        // the popup.
        Assert.Equal("server: GetOpponentRQ {\"Type\":6,\"Id\":\"35\"}\n", Scene.Output(() => Host.Event("click UI Root/confirmPop/right")));
        Assert.False(ConfirmPop.Instance.gameObject.activeSelf);

        Host.Event("click UI Root/popularityRow/border/getbg");
        // Cancelling sends nothing and also closes the popup.
        Assert.Equal(string.Empty, Scene.Output(() => Host.Event("click UI Root/confirmPop/left")));
        Assert.False(ConfirmPop.Instance.gameObject.activeSelf);
        Object.Destroy(row.gameObject);
    }

    [Fact]
    public void RowShowsAPositiveCount()
    {
        var row = NewRow(3);
        Assert.Equal("X3", Scene.Text("popularityRow/border/picborder/count"));
        Object.Destroy(row.gameObject);
    }

    private static PopularityIntro NewRow(int count)
    {
        Scene.Login();
        var row = UIRoot.list[0].gameObject.AddGo("popularityRow").AddComponent<PopularityIntro>();
        row.Initialize();
        // The labels are read right after this assignment, so setting the data is what fills them.
        row.PopularityShopData = new PopularityShop
        {
            Item = new Item { Id = 35, Count = count, Name = "洗髓丹", Desc = "提升根骨" },
            Popularity = 40,
            Reforgevalue = 25
        };
        return row;
    }
}
