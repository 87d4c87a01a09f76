/*
 * Tests TreasureCell tiles, the treasure and treasure-change popups, and TreasureSealIntro. The
 * tests read Res.Treasures, which each test replaces with treasures 3, 7 and 8. Each tile is built
 * under the first UIRoot, given a Cimelia with CimId 3 and synced, then destroyed at the end. The
 * tile's type decides which popup, if any, a tap on it opens.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Game.Component;
using Assets.Game.Component.Popup;
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;
using Xunit;

public class TreasureTests
{
    [Fact]
    public void TileShowsTheTreasureAndItsTapOpensThePopupOfItsType()
    {
        var tile = NewTile("4,5,6");

        // The sprite comes from CimId 3, and the background "q2" from quality 2.
        Assert.Equal("Treasure_3", Scene.Sprite("treasureTile/trea"));
        Assert.Equal("q2", Scene.Sprite("treasureTile/trea/treabg"));
        // The three seals "4,5,6" turn on the first three of the five markers.
        Assert.Equal(new[] { true, true, true, false, false }, Seals(tile));

        Host.Event("click UI Root/treasureTile/trea");
        Assert.True(TreasurePop.Instance.gameObject.activeSelf);
        Assert.Equal("倚天剑", Scene.Text("treasurePop/name"));
        TreasurePop.Instance.Close();

        // With type 3 a tap opens neither popup; type 2 in the next test opens the change popup.
        tile.type = 3;
        Host.Event("click UI Root/treasureTile/trea");
        Assert.False(TreasurePop.Instance.gameObject.activeSelf);
        Assert.False(TreasureChangePop.Instance.gameObject.activeSelf);
        Object.Destroy(tile.gameObject);
    }

    [Fact]
    public void ChangePopupListsTheOtherTreasuresAndWearSendsTheChange()
    {
        var tile = NewTile("4");
        tile.type = 2;

        Host.Event("click UI Root/treasureTile/trea");

        // Only the other treasures, 7 and 8, are listed, in rows named after their ids.
        Assert.Equal(2, Scene.Child("treasureChangePop/g").transform.childCount);
        Assert.Equal("碧玉箫", Scene.Text("treasureChangePop/g/row7/l"));
        Assert.Equal("Treasure_7", Scene.Sprite("treasureChangePop/g/row7/cell/trea"));
        var output = Scene.Output(() => Host.Event("click UI Root/treasureChangePop/g/row8/BtnWear"));
        // Id1 is the tile's treasure 3 and Id2 is the chosen treasure 8, after which the popup
        // closes.
        Assert.Equal("server: TreasureChangeRQ {\"Id1\":3,\"Id2\":8}\n", output);
        Assert.False(TreasureChangePop.Instance.gameObject.activeSelf);
        Object.Destroy(tile.gameObject);
    }

    [Fact]
    public void SealMarkersShowNoneForNoSealsAndAtMostFive()
    {
        var tile = NewTile(string.Empty);
        // An empty seals string gives no markers at all.
        Assert.Equal(new[] { false, false, false, false, false }, Seals(tile));
        // Seven seals still light only five markers; the table entry is changed and the tile
        // synced again.
        Res.Treasures[3].seals = "1,2,3,4,5,6,7";
        tile.Sync(tile.Treasure);
        Assert.Equal(new[] { true, true, true, true, true }, Seals(tile));
        Object.Destroy(tile.gameObject);
    }

    [Fact]
    public void SealIconIsGrayAfterSyncAndAClosedSyncCurAndInColourAfterAnOpenOne()
    {
        Treasures(string.Empty);
        var seal = UIRoot.list[0].gameObject.AddGo("seal").AddComponent<TreasureSealIntro>();
        seal.Initialize();
        var icon = seal.transform.GetChild(0);

        seal.Sync(3);
        // After Sync(3) the icon and its first child use the gray shader, and the second child is
        // hidden.
        Assert.Equal(new[] { "Sprites/Gray", "Sprites/Gray" }, new[] { icon, icon.GetChild(0) }.Select(t => t.GetComponent<UI2DSprite>().shader.name));
        Assert.False(icon.GetChild(1).gameObject.activeSelf);
        // SyncCur(true) switches both to the coloured shader and shows the second child, and
        // SyncCur(false) turns them gray again.
        seal.SyncCur(true);
        Assert.Equal(new[] { "Unlit/Transparent Colored", "Unlit/Transparent Colored" }, new[] { icon, icon.GetChild(0) }.Select(t => t.GetComponent<UI2DSprite>().shader.name));
        Assert.True(icon.GetChild(1).gameObject.activeSelf);
        seal.SyncCur(false);
        Assert.Equal(new[] { "Sprites/Gray", "Sprites/Gray" }, new[] { icon, icon.GetChild(0) }.Select(t => t.GetComponent<UI2DSprite>().shader.name));
        Object.Destroy(seal.gameObject);
    }

    /// <summary>A tile for treasure 3 of Treasures.</summary>
    private static TreasureCell NewTile(string seals)
    {
        Treasures(seals);
        var tile = UIRoot.list[0].gameObject.AddGo("treasureTile").AddComponent<TreasureCell>();
        tile.Initialize();
        // CimId 3 is the key of the treasure looked up in Res.Treasures.
        tile.Treasure = new Cimelia { CimId = 3 };
        tile.Sync(tile.Treasure);
        return tile;
    }

    /// <summary>Treasure 3, quality 2 with these seals, among treasures 7 and 8.</summary>
    private static void Treasures(string seals)
    {
        Scene.Login();
        Res.Treasures = new Dictionary<int, Treasure>
        {
            { 3, new Treasure { name = "倚天剑", quality = 2, seals = seals } },
            { 7, new Treasure { name = "碧玉箫", quality = 1, seals = "1" } },
            { 8, new Treasure { name = "玄铁令", quality = 3, seals = "1,2" } }
        };
    }

    private static bool[] Seals(TreasureCell tile)
    {
        // S1's children are the five seal markers, read in sibling order.
        var markers = Scene.Child("treasureTile/trea/S1").transform;
        return Enumerable.Range(0, markers.childCount).Select(i => markers.GetChild(i).gameObject.activeSelf).ToArray();
    }
}
