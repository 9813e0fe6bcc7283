/*
 * Drives the full-screen touch panel that advances to the next level. The panel accepts touches
 * only after the invert animation marks the level as won, or while the menu covers it. A touch on
 * an uncovered panel records the position, increments the current level ID and dispatches the
 * level orientation signal. A touch on a covered panel closes the menu instead, and mLevelWon
 * keeps the panel touchable after the menu closes.
 */
using BI.Strange;
using UnityEngine;

public class TouchPanelMediator : BIMediator<TouchPanelView>
{
    [Inject]
    public MapViewInvertAnimationCompleteSignal animationInvertCompletedSignal { get; set; }

    [Inject]
    public TouchPositionContainer touchPositionContainer { get; set; }

    [Inject]
    public LevelOrientationSignal levelOrientationSignal { get; set; }

    [Inject]
    public CurrentGameplayInfo currentGameplayInfo { get; set; }

    [Inject]
    public ShowHideMenuSignal menuSignal { get; set; }

    [Inject]
    public ColorConfigProvider colorConfigProvider { get; set; }

    [Inject]
    public ShowHideLogoSignal showHideLogoSignal { get; set; }

    [Inject]
    public StartGameplaySignal startGameplaySignal { get; set; }

    private bool mLevelWon;

    public override void OnRegister()
    {
        startGameplaySignal.AddListener(OnStartGameplay);
        animationInvertCompletedSignal.AddListener(OnAnimationInvertComplete);
        menuSignal.AddListener(OnMenuButtonClicked);
        showHideLogoSignal.AddListener(SimulateScreenshot);

        view.SetColor(colorConfigProvider.GetBackgroundColor());

        view.Touched += OnTouched;
    }

    private void SimulateScreenshot(bool show)
    {
        if (!show)
        {
            view.SimulateScreenshot();
        }
    }

    private void OnMenuButtonClicked(bool on)
    {
        view.covered = on;
        // Example: closing the menu after a win keeps the panel enabled because mLevelWon is true;
        // before a win it disables the panel.
        view.enabled = on || mLevelWon;
    }

    private void OnTouched(Vector2 position)
    {
        // Disabling first blocks further touches until the next win or until the menu opens.
        view.enabled = false;

        if (!view.covered)
        {
            touchPositionContainer.lastTouchPosition = position;
            mLevelWon = false;

            currentGameplayInfo.currentLevelID++;


            levelOrientationSignal.Dispatch();
        }
        else
        {
            // Fades the cover out before the menu signal is sent with false, which also reaches
            // OnMenuButtonClicked here.
            view.covered = false;
            menuSignal.Dispatch(false);
        }
    }

    private void OnStartGameplay()
    {
        view.SetColor(colorConfigProvider.GetBackgroundColor());
        mLevelWon = false;

        if (!view.covered)
        {
            view.enabled = false;
        }
    }

    private void OnAnimationInvertComplete()
    {
        view.enabled = true;
        mLevelWon = true;

        view.SetColor(colorConfigProvider.GetBackgroundInvertedColor());
    }

    public override void OnRemove()
    {
        startGameplaySignal.RemoveListener(OnStartGameplay);
        animationInvertCompletedSignal.RemoveListener(OnAnimationInvertComplete);
        menuSignal.RemoveListener(OnMenuButtonClicked);
        view.Touched -= OnTouched;
        showHideLogoSignal.RemoveListener(SimulateScreenshot);
    }
}
