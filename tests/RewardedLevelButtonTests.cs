/*
 * Drives a RewardedLevelButtonView directly through its slide, fade and count-down in turn,
 * setting its private fields by name and advancing time with Engine.RunFrame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardedLevelButtonTests
{
    // Nothing binds a mediator to the button: the test calls it as its caller would.
    [Fact]
    public void ItSlidesFadesAndEndsARestartedCountDownOnce()
    {
        var button = new GameObject().AddComponent<RewardedLevelButtonView>();
        var offScreen = new GameObject().transform;
        var fill = new GameObject().AddComponent<Image>();
        var group = new GameObject().AddComponent<CanvasGroup>();
        offScreen.localPosition = new Vector3(0, -9);
        button.transform.localPosition = new Vector3(0, -3);
        Engine.SetField(button, "positionOffScreenTransform", offScreen);
        Engine.SetField(button, "fillImage", fill);
        Engine.SetField(button, "fixedMaximumFill", 0.8f);
        Engine.SetField(button, "canvasGroup", group);
        // After one frame the button sits at the off-screen marker's (0, -9). Show and Hide then
        // slide it between there and its placed (0, -3).
        Engine.RunFrame(0.01f);

        Assert.Equal(new Vector3(0, -9), button.transform.localPosition);
        button.Show();
        Engine.RunFrame(AnimationConstants.REWARDED_LEVEL_BANNER_SHOW);
        Assert.Equal(new Vector3(0, -3), button.transform.localPosition);
        button.Hide();
        Engine.RunFrame(AnimationConstants.REWARDED_LEVEL_BANNER_SHOW);
        Assert.Equal(new Vector3(0, -9), button.transform.localPosition);

        button.HideInstantly();
        Assert.Equal(0, group.alpha);
        button.FadeIn();
        Engine.RunFrame(AnimationConstants.SCREENSHOT_TRANSIT_DURATION);
        Assert.Equal(1, group.alpha);

        var ended = 0;
        button.CountDownEnded += () => ended++;
        button.StartCountDown(1);
        // Partway through, the fill is at half alpha and lies between empty and the 0.8 cap.
        Engine.RunFrame(0.45f);
        Assert.Equal(0.5f, fill.color.a);
        Assert.InRange(fill.fillAmount, 0.01f, 0.79f);

        // The restart at 0.45 s puts alpha back to 1 and cancels the first count-down. That one
        // would have ended at 1.0 s, inside the next 0.75 s, yet ended stays 0.
        button.StartCountDown(1);
        Assert.Equal(1, fill.color.a);
        Engine.RunFrame(0.75f);
        Assert.Equal(0, ended);
        Engine.RunFrame(0.25f);
        // The restarted count-down ends once, at its full 1 s, with fillAmount 1 rather than the
        // 0.8 cap. A further second neither ends it again nor changes the fill's alpha.
        Assert.Equal(1, ended);
        Assert.Equal(1, fill.fillAmount);
        var alpha = fill.color.a;
        Engine.RunFrame(1);
        Assert.Equal(1, ended);
        Assert.Equal(alpha, fill.color.a);
    }
}
