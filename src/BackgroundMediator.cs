/*
 * Keeps the camera background in step with gameplay. It paints the normal background colour on
 * registration and again whenever the map load animation finishes. It switches to the inverted
 * colour when the invert animation completes. Both listeners are added in OnRegister and removed
 * in OnRemove, so the view reacts only while it is registered.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class BackgroundMediator : BI.Strange.BIMediator<BackgroundView>
{
    [Inject]
    public ColorConfigProvider colorConfigProvider { get; set; }

    [Inject]
    public MapViewInvertAnimationCompleteSignal invertAnimationCompletedSignal { get; set; }

    [Inject]
    public GameplayWrapper gameplayWrapper { get; set; }

    [Inject]
    public TileViewFactory tileViewFactory { get; set; }

    [Inject]
    public CurrentGameplayInfo currentGameplayInfo { get; set; }

    [Inject]
    public MapViewLoadAnimationCompleteSignal animationCompletedSignal { get; set; }


    public override void OnRegister()
    {
        invertAnimationCompletedSignal.AddListener(InvertColor);
        animationCompletedSignal.AddListener(OnAnimationCompleted);

        view.SetColor(colorConfigProvider.GetBackgroundColor());
    }

    private void OnAnimationCompleted()
    {
        view.SetColor(colorConfigProvider.GetBackgroundColor());
    }

    private void InvertColor()
    {
        view.SetColor(colorConfigProvider.GetBackgroundInvertedColor());
    }

    public override void OnRemove()
    {
        invertAnimationCompletedSignal.RemoveListener(InvertColor);
        animationCompletedSignal.RemoveListener(OnAnimationCompleted);
    }
}
