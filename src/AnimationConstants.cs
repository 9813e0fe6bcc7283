/// <summary>
/// Durations in seconds.
/// </summary>
public static class AnimationConstants
{
    public const float TRANSITION_DURATION = 0.3f;
    public const float INVERT_DURATION = 0.5f;
    public const float MENU_SHOW_DURATION = 0.4f;
    public const float MENU_HIDE_DURATION = 0.3f;
    public const float SCREENSHOT_TRANSIT_DURATION = 0.5f;
    public const float REWARDED_LEVEL_BANNER_SHOW = 0.4f;
    /// <summary>
    /// TileView.Spawn and TileView.Rotate use these two and return them as their lengths; an
    /// instant rotation returns 0 instead.
    /// </summary>
    public const float TILE_SPAWN_DURATION = 0.3f;
    public const float TILE_ROTATION_DURATION = 0.2f;
}
