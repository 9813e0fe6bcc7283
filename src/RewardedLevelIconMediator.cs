/*
 * Recolours the rewarded level icon to the inverted background colour each time the gameplay won
 * complete signal fires, listening only between OnRegister and OnRemove.
 */
using strange.extensions.mediation.impl;

public class RewardedLevelIconMediator : Mediator
{
    [Inject]
    public GameplayWonCompleteSignal gameplayWonCompleteSignal { get; set; }

    [Inject]
    public ColorConfigProvider colorConfigProvider { get; set; }

    [Inject]
    public RewardedLevelIconView view { get; set; }

    public override void OnRegister()
    {
        gameplayWonCompleteSignal.AddListener(SetColor);
    }

    private void SetColor()
    {
        view.SetColor(colorConfigProvider.GetBackgroundInvertedColor());
    }

    public override void OnRemove()
    {
        gameplayWonCompleteSignal.RemoveListener(SetColor);
    }
}
