/*
 * Tests the scene's views through the signals their mediators listen for. Each test dispatches
 * signals from the scene's context and advances time with Engine.RunFrame. It then checks the
 * camera, touch panel, buttons and top panel against the ColorConfigProvider colors. Most tests
 * run a first frame before dispatching anything, because the starting colors and positions only
 * hold after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is engine-wide, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
    /// <summary>
    /// xUnit creates a new ScreenTests for each test, so every test starts with its own Scene.
    /// </summary>
    private readonly Scene scene = new Scene();
    private readonly ColorConfigProvider colors;
    private readonly Image panel;

    public ScreenTests()
    {
        colors = scene.context.Get<ColorConfigProvider>();
        panel = scene.touchPanel.GetComponent<Image>();
    }

    private T Get<T>()
    {
        return scene.context.Get<T>();
    }

    /// <summary>
    /// Color is a struct, so setting alpha changes only this copy and leaves the caller's color as
    /// it was.
    /// </summary>
    private static Color Hue(Color color, float alpha)
    {
        color.a = alpha;
        return color;
    }

    [Fact]
    public void EachViewHasItsMediatorUntilItIsDestroyed()
    {
        Engine.RunFrame(0.01f);
        Assert.Equal(colors.GetBackgroundColor(), scene.camera.backgroundColor);
        Assert.Equal(colors.GetForegroundColor(), scene.uiButton.GetComponent<Image>().color);

        // Once the background's object is destroyed, the invert signal no longer recolours the
        // camera.
        Object.Destroy(scene.background.gameObject);
        Get<MapViewInvertAnimationCompleteSignal>().Dispatch();
        Assert.Equal(colors.GetBackgroundColor(), scene.camera.backgroundColor);
    }

    [Fact]
    public void BackgroundInvertsAfterTheWinAndReturnsAfterTheLoad()
    {
        Engine.RunFrame(1);
        var background = colors.GetBackgroundColor();
        // The inverted background is one minus each of r, g and b, with alpha kept: a red of 0.2
        // inverts to 0.8.
        Assert.Equal(new Color(1 - background.r, 1 - background.g, 1 - background.b, background.a), colors.GetBackgroundInvertedColor());

        Get<MapViewInvertAnimationCompleteSignal>().Dispatch();
        Assert.Equal(colors.GetBackgroundInvertedColor(), scene.camera.backgroundColor);
        Get<MapViewLoadAnimationCompleteSignal>().Dispatch();
        Assert.Equal(background, scene.camera.backgroundColor);
    }

    [Fact]
    public void TopPanelSlidesInAndFadesWithTheMenu()
    {
        // This is the panel's placed position, taken before the first frame moves the panel to the
        // marker.
        var shown = scene.topPanel.transform.position;
        var group = scene.topPanel.GetComponent<CanvasGroup>();
        Engine.RunFrame(1);
        Assert.Equal(scene.topPanelMarker.position, scene.topPanel.transform.position);

        // Showing the menu slides the panel back to its placed position and fades it in; hiding
        // returns it to the marker at alpha 0.
        Get<ShowHideMenuSignal>().Dispatch(true);
        Engine.RunFrame(AnimationConstants.MENU_SHOW_DURATION);
        Assert.Equal(shown, scene.topPanel.transform.position);
        Assert.Equal(1, group.alpha);

        Get<ShowHideMenuSignal>().Dispatch(false);
        Engine.RunFrame(AnimationConstants.MENU_HIDE_DURATION);
        Assert.Equal(scene.topPanelMarker.position, scene.topPanel.transform.position);
        Assert.Equal(0, group.alpha);
    }

    [Fact]
    public void APressAdvancesTheLevelOnceUntilTheInvertAnimationEnds()
    {
        var orientations = 0;
        Get<LevelOrientationSignal>().AddListener(() => orientations++);
        Engine.RunFrame(1);

        // 1024 pixels span 16 units: 64 pixels right and 128 up of the centre is (1, 2).
        Engine.Press(new Vector2(384 + 64, 512 + 128));
        // A second press before the invert animation ends is ignored. The touch position, the
        // level id and the orientation count all stay as the first press left them.
        Engine.Press(new Vector2(0, 0));
        Assert.Equal(new Vector2(1, 2), Get<TouchPositionContainer>().lastTouchPosition);
        Assert.Equal(1, Get<CurrentGameplayInfo>().currentLevelID);
        Assert.Equal(1, orientations);

        // After the invert completes, the touch panel blocks raycasts at the inverted background
        // with alpha 0. A press with the menu open keeps it blocking until gameplay starts.
        Get<MapViewInvertAnimationCompleteSignal>().Dispatch();
        Engine.RunFrame(AnimationConstants.TRANSITION_DURATION);
        Assert.True(panel.raycastTarget);
        Assert.Equal(Hue(colors.GetBackgroundInvertedColor(), 0), panel.color);
        Get<ShowHideMenuSignal>().Dispatch(true);
        Engine.Press(new Vector2(0, 0));
        Assert.True(panel.raycastTarget);

        // Starting gameplay makes the panel stop blocking raycasts and puts back the normal
        // background color, still at alpha 0.
        Get<StartGameplaySignal>().Dispatch();
        Engine.RunFrame(AnimationConstants.TRANSITION_DURATION);
        Assert.False(panel.raycastTarget);
        Assert.Equal(Hue(colors.GetBackgroundColor(), 0), panel.color);
    }

    [Fact]
    public void WithTheMenuOpenAPressClosesItWithoutAdvancing()
    {
        Engine.RunFrame(1);
        Get<StartGameplaySignal>().Dispatch();
        Get<ShowHideMenuSignal>().Dispatch(true);
        Engine.RunFrame(AnimationConstants.MENU_SHOW_DURATION);
        Get<StartGameplaySignal>().Dispatch();
        Engine.RunFrame(AnimationConstants.TRANSITION_DURATION);
        // While the menu is open during gameplay, the panel dims to alpha 0.6 and catches presses.
        Assert.Equal(0.6f, panel.color.a);
        Assert.True(panel.raycastTarget);

        // This press only closes the menu. The level id stays 0, the top panel returns to the
        // marker, and the panel clears and stops blocking.
        Engine.Press(new Vector2(0, 0));
        Engine.RunFrame(AnimationConstants.MENU_HIDE_DURATION);
        Assert.Equal(0, Get<CurrentGameplayInfo>().currentLevelID);
        Assert.Equal(scene.topPanelMarker.position, scene.topPanel.transform.position);
        Assert.Equal(0, panel.color.a);
        Assert.False(panel.raycastTarget);
    }

    [Fact]
    public void TheLogoSignalFlashesThePanelOnlyWhenFalse()
    {
        Engine.RunFrame(1);
        var before = panel.color;
        Get<ShowHideLogoSignal>().Dispatch(true);
        Engine.RunFrame(1);
        Assert.Equal(before, panel.color);

        // Dispatching true left the panel as it was. False sets it to white at 0.8 alpha at once,
        // and it fades back to its earlier color.
        Get<ShowHideLogoSignal>().Dispatch(false);
        Assert.Equal(Hue(Color.white, 0.8f), panel.color);
        Engine.RunFrame(AnimationConstants.SCREENSHOT_TRANSIT_DURATION);
        Assert.Equal(before, panel.color);
    }

    [Fact]
    public void UIButtonsLockDuringTheLoadAndTurnWithTheWin()
    {
        // The true argument adds a second button that stays non-interactable even after the load
        // completes.
        var locked = scene.AddUIButton(true);
        var image = scene.uiButton.GetComponent<Image>();
        Engine.RunFrame(0.01f);

        // An orientation change locks the scene's button until the load animation completes.
        Get<LevelOrientationSignal>().Dispatch();
        Assert.False(scene.uiButton.button.interactable);
        Get<MapViewLoadAnimationCompleteSignal>().Dispatch();
        Assert.True(scene.uiButton.button.interactable);
        Assert.False(locked.button.interactable);

        // After a win, the button image turns to the inverted foreground over the invert duration.
        // It goes back to the normal foreground once gameplay starts.
        Get<GameplayWonCompleteSignal>().Dispatch();
        Engine.RunFrame(AnimationConstants.INVERT_DURATION);
        Assert.Equal(colors.GetForegroundInvertedColor(), image.color);

        Get<StartGameplaySignal>().Dispatch();
        Engine.RunFrame(AnimationConstants.TRANSITION_DURATION);
        Assert.Equal(colors.GetForegroundColor(), image.color);
    }

    [Fact]
    public void RewardedLevelIconTakesTheInvertedBackgroundOnAWin()
    {
        Engine.RunFrame(0.01f);
        Get<GameplayWonCompleteSignal>().Dispatch();
        // The icon takes its color on the signal itself, with no frame run.
        Assert.Equal(colors.GetBackgroundInvertedColor(), scene.rewardedLevelIcon.GetComponent<Image>().color);
    }

    [Fact]
    public void DisabledNetworksKeepEmptyAndBlankEntries()
    {
        // Entries are split on commas with no trimming or dropping. The middle entry stays a
        // single space, and an empty string gives one empty entry.
        Assert.Equal(new[] { "a", " ", "b" }, DisabledNetworksParser.Parse("a, ,b"));
        Assert.Equal(new[] { "" }, DisabledNetworksParser.Parse(""));
    }
}
