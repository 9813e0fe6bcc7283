/*
 * Full-screen image that reports pointer presses as world positions through Touched. Its enabled
 * property toggles the image's raycast target, which decides whether presses reach it at all.
 * Setting covered fades the image to the menu alpha or out to zero. SetColor changes the hue while
 * keeping the current alpha.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TouchPanelView : View, IPointerDownHandler
{
    public UnityAction<Vector2> Touched;

    [SerializeField]
    private Image image;

    [SerializeField]
    private float menuOpenedAlpha;

    [SerializeField]
    private float screenshotAlpha;

    public bool enabled
    {
        get
        {
            return image.raycastTarget;
        }
        set
        {
            image.raycastTarget = value;
        }
    }

    public bool covered
    {
        get
        {
            return mCovered;
        }
        set
        {
            this.mCovered = value;

            if (value)
            {
                Cover();
            }
            else
            {
                Uncover();
            }
        }
    }

    private bool mCovered;

    public void SetColor(Color color)
    {
        color.a = image.color.a;

        image.DOColor(color, AnimationConstants.TRANSITION_DURATION).SetEase(Ease.InCubic);
    }

    public void SimulateScreenshot()
    {
        image.DOKill();

        var hue = image.color;
        hue.a = 0;
        var color = Color.white;
        color.a = screenshotAlpha;
        image.color = color;

        // The flash starts as white at screenshotAlpha and fades to 0, then restores the earlier
        // colour with alpha 0.
        image.DOFade(0, AnimationConstants.SCREENSHOT_TRANSIT_DURATION).SetEase(Ease.InFlash).OnComplete(() => image.color = hue);
    }

    private void Cover()
    {
        image.DOKill();

        image.DOFade(menuOpenedAlpha, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutCubic);
    }

    private void Uncover()
    {
        image.DOKill();

        image.DOFade(0, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InCubic);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Converts the point where the press began through the main camera.
        Touched?.Invoke(Camera.main.ScreenToWorldPoint(eventData.pressPosition));
    }
}
