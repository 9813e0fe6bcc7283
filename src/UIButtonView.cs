/*
 * Button whose image colour can be set instantly or tweened, and whose interactability can be
 * locked and unlocked.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIButtonView : ButtonView
{
    [SerializeField]
    private Image image;

    /// <summary>
    /// When true, Unlock leaves the button non-interactable, so once locked it stays locked.
    /// </summary>
    [SerializeField]
    private bool lockInteractable;

    public void Lock()
    {
        button.interactable = false;
    }

    public void Unlock()
    {
        if (!lockInteractable)
        {
            button.interactable = true;
        }
    }

    public void SetColor(Color color, bool instantaneous = false)
    {
        // Only the RGB is taken from the argument; the image keeps its current alpha.
        color.a = image.color.a;

        if (instantaneous)
        {
            image.color = color;
        }
        else
        {
            image.DOColor(color, AnimationConstants.TRANSITION_DURATION);
        }
    }

    public void InvertColor(Color color)
    {
        color.a = image.color.a;
        image.DOColor(color, AnimationConstants.INVERT_DURATION);
    }
}
