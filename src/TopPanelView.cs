/*
 * Slides and fades the top panel between an off-screen starting position and its designed
 * position. The starting position comes from a reference transform. Start records the designed
 * position as the target before moving the panel away.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

public class TopPanelView : View
{
    [SerializeField]
    private Transform startingPositionTransform;

    private Transform transform;
    private Vector3 startingPosition;
    private Vector3 targetPosition;

    [SerializeField]
    private CanvasGroup canvasGroup;

    protected override void Awake()
    {
        base.Awake();

        transform = GetComponent<Transform>();
    }

    protected override void Start()
    {
        base.Start();

        startingPosition = startingPositionTransform.position;
        targetPosition = transform.position;
        transform.position = startingPosition;
    }

    public void Show()
    {
        transform.DOKill();
        canvasGroup.DOKill();

        // Snapping to the start point first makes every show run the full path, even if a hide was
        // interrupted halfway.
        transform.position = startingPosition;

        transform.DOMove(targetPosition, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutBack);
        canvasGroup.DOFade(1, AnimationConstants.MENU_SHOW_DURATION).SetEase(Ease.OutBack);
    }

    public void Hide()
    {
        transform.DOKill();
        canvasGroup.DOKill();

        // Likewise, every hide starts from the shown position.
        transform.position = targetPosition;

        transform.DOMove(startingPosition, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InBack);
        canvasGroup.DOFade(0, AnimationConstants.MENU_HIDE_DURATION).SetEase(Ease.InBack);
    }
}
