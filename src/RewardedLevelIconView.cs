/*
 * Caches the required Image in Awake, and SetColor tints that image directly without any tween.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RewardedLevelIconView : View
{
    private Image image;

    protected override void Awake()
    {
        base.Awake();

        image = GetComponent<Image>();
    }

    public void SetColor(Color color)
    {
        image.color = color;
    }
}
