using UnityEngine;

/// <summary>
/// The colour settings. The inverted colours turn the screen for the win's invert animation.
/// </summary>
public class ColorConfigProvider
{
    private Color mBackgroundColor = new Color(0.12f, 0.16f, 0.24f);
    private Color mForegroundColor = new Color(0.96f, 0.92f, 0.84f);

    public Color GetBackgroundColor()
    {
        return mBackgroundColor;
    }

    public Color GetForegroundColor()
    {
        return mForegroundColor;
    }

    public Color GetBackgroundInvertedColor()
    {
        return Invert(mBackgroundColor);
    }

    public Color GetForegroundInvertedColor()
    {
        return Invert(mForegroundColor);
    }

    private static Color Invert(Color color)
    {
        return new Color(1 - color.r, 1 - color.g, 1 - color.b, color.a);
    }
}
