/*
 * Banner button that slides between an on-screen and an off-screen position and shows a countdown
 * as a filling image. Start records the designed position as the on-screen target, reads the
 * off-screen target from a reference transform, and parks the button off screen. StartCountDown
 * pulses and fills the image over the given time, and when the fill finishes it raises
 * CountDownEnded.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RewardedLevelButtonView : ButtonView
{
    private Image image;
    private Vector3 positionOnScreen;

    [SerializeField]
    private RectTransform positionOffScreenTransform;
    private Vector3 positionOffScreen;
    [SerializeField]
    private Image fillImage;

    [SerializeField]
    private float fixedMaximumFill;

    private float fillImageAlpha;

    public UnityAction CountDownEnded;

    [SerializeField]
    private CanvasGroup canvasGroup;

    private RectTransform transform;

    protected override void Start()
    {
        base.Start();

        image = GetComponent<Image>();
        transform = GetComponent<RectTransform>();

        positionOnScreen = transform.localPosition;

        positionOffScreen = positionOffScreenTransform.localPosition;

        transform.localPosition = positionOffScreen;

        // Stored so that each new countdown can restore the alpha changed by the looping fade.
        fillImageAlpha = fillImage.color.a;
    }

    public void StartCountDown(float time)
    {
        fillImage.fillAmount = 0;
        // Kills the tweens of any earlier countdown so that a restart does not leave a second fade
        // or fill running.
        fillImage.DOKill();

        var color = fillImage.color;
        color.a = fillImageAlpha;
        fillImage.color = color;

        // The fade loops endlessly between the stored alpha and 0.5; only DOKill, here or in
        // OnCountDownCompleted, stops it.
        fillImage.DOFade(0.5f, 0.45f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        fillImage.DOFillAmount(fixedMaximumFill, time).SetEase(Ease.OutSine).OnComplete(OnCountDownCompleted);
    }

    public void HideInstantly()
    {
        canvasGroup.DOKill();
        canvasGroup.alpha = 0;
    }

    public void FadeIn()
    {
        canvasGroup.DOKill();
        canvasGroup.DOFade(1, AnimationConstants.SCREENSHOT_TRANSIT_DURATION);
    }

    private void OnCountDownCompleted()
    {
        fillImage.DOKill();
        // After the tweens are killed, the fill is forced to full even though the fill tween
        // targeted fixedMaximumFill.
        fillImage.fillAmount = 1;

        CountDownEnded?.Invoke();
    }

    public void Show()
    {
        transform.DOKill();
        transform.DOLocalMove(positionOnScreen, AnimationConstants.REWARDED_LEVEL_BANNER_SHOW).SetEase(Ease.OutBack); 
    }

    public void Hide()
    {
        transform.DOKill();
        transform.DOLocalMove(positionOffScreen, AnimationConstants.REWARDED_LEVEL_BANNER_SHOW).SetEase(Ease.InBack);
    }

    public void SetColor(Color color, Color fillColor)
    {
        image.color = color;
        fillImage.color = fillColor;
    }
}
