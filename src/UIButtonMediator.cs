/*
 * Keeps a UI button's colour and interactability in step with gameplay. It sets the foreground
 * colour instantly on registration and tweens back to it when gameplay starts. It tweens to the
 * inverted foreground colour when a level is won. It locks the button when the level orientation
 * signal fires and unlocks it once the map load animation completes.
 */
using BI.Strange;
using UnityEngine;

public class UIButtonMediator : BIMediator<UIButtonView>
{
    [Inject]
    public ColorConfigProvider colorConfigProvider { get; set; }

    [Inject]
    public GameplayWonCompleteSignal gameplayWonCompleteSignal { get; set; }

    [Inject]
    public StartGameplaySignal startGameplaySignal { get; set; }

    [Inject]
    public MapViewLoadAnimationCompleteSignal mapViewLoadAnimationCompleteSignal { get; set; }

    [Inject]
    public LevelOrientationSignal levelOrientationSignal { get; set; }

    public override void OnRegister()
    {
        gameplayWonCompleteSignal.AddListener(InvertColor);
        startGameplaySignal.AddListener(SetColor);

        view.SetColor(colorConfigProvider.GetForegroundColor(), true);

        mapViewLoadAnimationCompleteSignal.AddListener(SetInteractable);
        levelOrientationSignal.AddListener(Lock);
    }

    private void Lock()
    {
        view.Lock();
    }

    private void SetInteractable()
    {
        // Unlocking takes effect only when the view's lockInteractable flag is off.
        view.Unlock();
    }

    public void SetColor()
    {
        view.SetColor(colorConfigProvider.GetForegroundColor(), false);
    }

    public void InvertColor()
    {
        view.InvertColor(colorConfigProvider.GetForegroundInvertedColor());
    }

    public override void OnRemove()
    {
        mapViewLoadAnimationCompleteSignal.RemoveListener(SetInteractable);
        gameplayWonCompleteSignal.RemoveListener(InvertColor);
        startGameplaySignal.RemoveListener(SetColor);
        levelOrientationSignal.RemoveListener(Lock);
    }
}
