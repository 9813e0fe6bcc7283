using strange.extensions.context.impl;

/// <summary>
/// The scene's root, which the engine wakes first: it makes the game's context, which the views
/// below it register with.
/// </summary>
public class GameRoot : ContextView
{
    private void Awake()
    {
        context = new GameContext();
    }
}
