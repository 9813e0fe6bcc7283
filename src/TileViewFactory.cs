using UnityEngine;

public class TileViewFactory
{
    /// <summary>
    /// Places the tile one unit a cell, with the map centred on the parent.
    /// </summary>
    public TileView CreateTileView(TileModel tile, Transform parent, MapModel mapModel, bool tutorial)
    {
        var tileView = new GameObject().AddComponent<TileView>();

        tileView.transform.parent = parent;
        tileView.transform.localPosition = new Vector3(tile.position.x - (mapModel.size.x - 1) / 2f, tile.position.y - (mapModel.size.y - 1) / 2f);
        tileView.tileModel = tile;
        tileView.tutorial = tutorial;

        return tileView;
    }
}
