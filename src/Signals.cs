/*
 * Only the two show/hide signals carry a value, a bool; GameContext binds a command to
 * StartGameplaySignal alone.
 */
using strange.extensions.signal.impl;

public class StartGameplaySignal : Signal
{
}

public class LevelOrientationSignal : Signal
{
}

public class MapViewLoadAnimationCompleteSignal : Signal
{
}

public class MapViewInvertAnimationCompleteSignal : Signal
{
}

public class GameplayWonCompleteSignal : Signal
{
}

public class ShowHideMenuSignal : Signal<bool>
{
}

public class ShowHideLogoSignal : Signal<bool>
{
}
