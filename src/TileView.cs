using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

public class TileView : View
{
    public TileModel tileModel { get; set; }

    public bool tutorial { get; set; }

    /// <summary>
    /// Grows the tile from nothing to full size and returns the seconds that takes.
    /// </summary>
    public float Spawn()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, AnimationConstants.TILE_SPAWN_DURATION).SetEase(Ease.OutBack);

        return AnimationConstants.TILE_SPAWN_DURATION;
    }

    /// <summary>
    /// Turns the tile to that many quarter turns, clockwise, and returns the seconds that takes.
    /// </summary>
    public float Rotate(int rotation, bool instant)
    {
        var angles = new Vector3(0, 0, -90 * rotation);

        if (instant)
        {
            transform.localEulerAngles = angles;
            return 0;
        }

        transform.DOLocalRotate(angles, AnimationConstants.TILE_ROTATION_DURATION);
        return AnimationConstants.TILE_ROTATION_DURATION;
    }
}
