/*
 * Animation steps that forward to a TileView. Spawning calls Spawn, and rotating calls Rotate with
 * the rotation and instant flag fixed at construction. Each step returns the float that the view
 * reports.
 */
using BI.Animation;
using UnityEngine;

public class SpawnAnimation : BaseAnimation<TileView>
{
    protected override float Execute(TileView target)
    {
        return target.Spawn();
    }
}

public class RotateAnimation : BaseAnimation<TileView>
{
    private readonly int rotation;
    private readonly bool instant;

    public RotateAnimation(int rotation, bool instant)
    {
        this.rotation = rotation;
        this.instant = instant;
    }

    protected override float Execute(TileView target)
    {
        return target.Rotate(rotation, instant);
    }
}
