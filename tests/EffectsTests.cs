/*
 * Tests the tap punch on buttons, the show and close effects and the vitality reward row. Time
 * moves only when something drives it: Tap sends OnClick and then runs 30 frames per requested
 * second, and Host.Event("wait …") runs the scene for that many seconds. Assertions are therefore
 * made mid-animation or after a wait long enough for the effect to end.
 */
using Assets.Game.Component;
using Assets.Game.Util;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void TappedButtonPunchesAndReturnsToScaleOne()
    {
        // The button already has a trigger with an empty delegate before the punch is added, so
        // the click reaches the punch through that trigger.
        var button = NewSprite().AddTrigger(new EventDelegate(() => { })).AddBtnPunchScale();

        // After 0.2 s (6 frames) the punch is still running, so the scale is not yet back to one.
        Tap(button, 0.2f);
        Assert.NotEqual(1f, button.transform.localScale.x);
        Host.Event("wait 0.6");
        Assert.Equal(Vector3.one, button.transform.localScale);
    }

    [Fact]
    public void PunchAddsItsOwnTriggerShrinksWithDelAndSkipsAGrownButton()
    {
        // No trigger is added first, so a punch on this button shows that AddBtnPunchScale adds
        // its own trigger.
        var grow = NewSprite().AddBtnPunchScale();
        var shrink = NewSprite().DelBtnPunchScale();
        var grown = NewSprite().AddBtnPunchScale();
        // A button that is already larger than one is expected to be left at 1.2 after the tap and
        // the wait.
        grown.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        // Zero seconds runs no frames, so the scale is read straight after the click: above one
        // for Add, below one for Del.
        Tap(grow, 0f);
        Tap(shrink, 0f);
        Tap(grown, 0.2f);
        Assert.True(grow.transform.localScale.x > 1f);
        Assert.True(shrink.transform.localScale.x < 1f);
        Host.Event("wait 0.8");
        Assert.Equal(1.2f, grown.transform.localScale.x);
    }

    [Fact]
    public void ShowEffectEndsAtTheOriginAndCloseEffectHidesTheObject()
    {
        var pop = NewSprite();

        // After a 0.4 s wait the effect is expected to have finished at the world origin with
        // scale one.
        pop.AddShowEffect(new Vector2(0.3f, 0.2f));
        Host.Event("wait 0.4");
        Assert.Equal(new Vector3(), pop.transform.position);
        Assert.Equal(Vector3.one, pop.transform.localScale);

        pop.AddCloseEffect(new Vector2(0.3f, 0.2f));
        Host.Event("wait 0.4");
        // The close effect is expected to deactivate the object, not destroy it.
        Assert.False(pop.gameObject.activeSelf);
    }

    [Fact]
    public void RewardRowShowsProgressThenTheClaimedMarker()
    {
        var row = new GameObject("vitality").AddComponent<VitalityGiftIntro>();
        row.Initialize();
        // With Count 5 as the goal, Sync(3) gives the label "3/5" behind a colour tag.
        row.Count = 5;

        row.Sync(3);
        Assert.Equal("[510800]3/5", row._progressLabel.text);
        Assert.True(row._progressLabel.gameObject.activeSelf);
        Assert.False(row._claimedSprite.gameObject.activeSelf);
        row.Sync(7);
        Assert.True(row._claimedSprite.gameObject.activeSelf);
        Assert.False(row._progressLabel.gameObject.activeSelf);
        // Going back below the goal shows the progress again, so the marker is set by each Sync
        // and does not stay on once claimed.
        row.Sync(4);
        Assert.False(row._claimedSprite.gameObject.activeSelf);
        Assert.True(row._progressLabel.gameObject.activeSelf);
    }

    private static UI2DSprite NewSprite()
    {
        return new GameObject("button").AddUISprite("icon15", 1);
    }

    /// <summary>Taps the button, then runs frames for the given seconds.</summary>
    private static void Tap(UI2DSprite button, float seconds)
    {
        button.gameObject.SendMessage("OnClick", null);
        // With seconds 0.2 the loop runs 6 frames; with 0 it runs none, and only the click is
        // delivered.
        for (int i = 0; i < seconds * 30; i++)
            Application.RunFrame();
    }
}
