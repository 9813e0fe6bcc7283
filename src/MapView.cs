/*
 * Indexes tile views by their model's id, so a repeated id replaces the earlier view, and GetTile
 * throws for an id never added; the tile container is a serialized field.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

public class MapView : View
{
    [SerializeField]
    private Transform mTileViewContainer;

    private readonly Dictionary<int, TileView> tiles = new Dictionary<int, TileView>();

    public Transform tileViewContainer
    {
        get
        {
            return mTileViewContainer;
        }
    }

    public void AddTile(TileView tileView)
    {
        tiles[tileView.tileModel.id] = tileView;
    }

    public TileView GetTile(int id)
    {
        return tiles[id];
    }
}
