using strange.extensions.context.impl;

/// <summary>
/// Binds each view to its mediator and each command signal to its command.
/// </summary>
public class GameContext : Context
{
    public GameContext()
    {
        BindMediator<BackgroundView, BackgroundMediator>();
        BindMediator<TopPanelView, TopPanelMediator>();
        BindMediator<TouchPanelView, TouchPanelMediator>();
        BindMediator<UIButtonView, UIButtonMediator>();
        BindMediator<RewardedLevelIconView, RewardedLevelIconMediator>();
        BindCommand<StartGameplaySignal, StartGameplayCommand>();
    }
}
