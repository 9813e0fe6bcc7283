/*
 * Builds animation sequences for tiles on the map. CreateSpawnSequence walks the model grid column
 * by column and creates a view for each non-empty tile. It registers each view with the map view
 * and queues a spawn animation for it in one parent sequence. CreateRotationSequence finds an
 * existing tile view by ID and wraps a single rotation animation for it.
 */
using BI.Animation;
using UnityEngine;

public class TileAnimationFactory
{
    [Inject]
    public TileViewFactory tileViewFactory { get; set; }

    [Inject]
    public CurrentGameplayInfo currentGameplayInfo { get; set; }

    public AnimationSequence CreateSpawnSequence(MapView mapView, MapModel mapModel)
    {
        var spawnSequence = new AnimationSequence(true);

        for (var i = 0; i < mapModel.size.x; i++)
        {
            for (var j = 0; j < mapModel.size.y; j++)
            {
                var tile = mapModel.GetTile(i, j);

                if (tile == null)
                {
                    continue;
                }

                var tileView = tileViewFactory.CreateTileView(tile, mapView.tileViewContainer, mapModel, GetTutorialTile(currentGameplayInfo.currentLevelID, i, j));

                // A null view from the factory means the tile gets neither a place in the map view
                // nor a spawn animation.
                if (tileView == null)
                {
                    continue;
                }

                mapView.AddTile(tileView);

                var tileSpawnSequence = new AnimationSequence(tileView, false);
                tileSpawnSequence.Enqueue(new SpawnAnimation());

                spawnSequence.Enqueue(tileSpawnSequence);
            }
        }

        return spawnSequence;
    }

    /// <summary>
    /// Chooses the last flag passed to CreateTileView for levels 0 to 2; every other level gets
    /// false. Example: in level 0 only tiles with i of 2 or 4 return true, whatever j is.
    /// </summary>
    private bool GetTutorialTile(int levelID, int i, int j)
    {
        switch(levelID)
        {
            case 0:
                {
                    return GetTutorial0Tile(i, j);
                }

            case 1:
                {
                    return GetTutorial1Tile(i, j);
                }

            case 2:
                {
                    return GetTutorial2Tile(i, j);
                }
        }

        return false;
    }

    private bool GetTutorial0Tile(int i, int j)
    {
        if (i == 2 || i == 4)
        {
            return true;
        }

        return false;
    }

    private bool GetTutorial1Tile(int i, int j)
    {
        return true;
    }

    private bool GetTutorial2Tile(int i, int j)
    {
        return true;
    }

    public AnimationSequence CreateRotationSequence(MapView mapView, TileModel tileModel, bool instant = false)
    {
        var tileView = mapView.GetTile(tileModel.id);

        var rotationSequence = new AnimationSequence(tileView, false);
        // The rotation is read from the model when this sequence is built, not when it runs.
        rotationSequence.Enqueue(new RotateAnimation(tileModel.rotation, instant));

        return rotationSequence;
    }
}
