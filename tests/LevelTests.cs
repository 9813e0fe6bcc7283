/*
 * Checks how LevelContainer finds custom, special and baked levels, and how tiles are spawned and
 * rotated on a MapView. The first test sets the container's private level sets and baked ranges by
 * name and then queries them. The other tests build a MapView over a fixed 5 by 2 map and play
 * sequences from TileAnimationFactory. Each sequence's returned length is passed to
 * Engine.RunFrame, so the end state is checked once the sequence has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Builds a level set with a new LevelObject under each given id; a repeated id just replaces
    /// its entry.
    /// </summary>
    private static LevelObjectContainer Levels(params int[] ids)
    {
        var container = new LevelObjectContainer();
        foreach (var id in ids)
        {
            container.levels[id] = new LevelObject();
        }
        return container;
    }

    private static TileModel Tile(int id, int x, int y)
    {
        return new TileModel { id = id, position = new Point2D(x, y) };
    }

    [Fact]
    public void LookupsResolveRegularThenSpecialThenRewardedAndBakedRanges()
    {
        var container = new GameObject().AddComponent<LevelContainer>();
        // The sets overlap: id 2 is in regular and special, and id 3 is in special and rewarded.
        // The lookups below therefore show which set is checked first.
        var regular = Levels(1, 2);
        var special = Levels(2, 3);
        var rewarded = Levels(3, 4);
        Engine.SetField(container, "mLevelContainer", regular);
        Engine.SetField(container, "mSpecialLevelContainer", special);
        Engine.SetField(container, "mRewardedLevelContainer", rewarded);
        // The two ranges share id 12. Both ends of a range count, and an id's data is levelData[id
        // - rangeFrom].
        Engine.SetField(container, "mBakedLevelContainers", new List<BakedLevelsContainer>
        {
            new BakedLevelsContainer { rangeFrom = 10, rangeTo = 12, generatorParametersID = 7, levelData = new[] { 100, 101, 102 } },
            new BakedLevelsContainer { rangeFrom = 12, rangeTo = 13, generatorParametersID = 8, levelData = new[] { 200, 201 } },
        });

        Assert.True(container.HasCustomLevel(4));
        Assert.False(container.HasCustomLevel(5));
        // When two sets hold the same id, the earlier set in regular, special, rewarded order is
        // the one returned.
        Assert.Same(regular.levels[2], container.GetCustomLevel(2));
        Assert.Same(special.levels[3], container.GetCustomLevel(3));
        Assert.Same(rewarded.levels[4], container.GetCustomLevel(4));
        Assert.Null(container.GetCustomLevel(5));

        // GetSpecialLevel reads only the special set, and an id missing from it throws instead of
        // returning false.
        Assert.True(container.GetSpecialLevel(3));
        Assert.Throws<KeyNotFoundException>(() => container.GetSpecialLevel(1));

        Assert.Equal(new[] { false, true, true, false }, new[] { 9, 10, 13, 14 }.Select(container.HasBakedLevel));
        // Id 12 lies in both ranges and the first one wins: index 12 - 10 = 2 gives 102 with
        // parameters 7. Id 13 is only in the second range, so index 1 gives 201 with parameters 8.
        Assert.Equal(Tuple.Create(102, 7), container.GetBakedLevelDataAndParametersID(12));
        Assert.Equal(Tuple.Create(201, 8), container.GetBakedLevelDataAndParametersID(13));
        Assert.Null(container.GetBakedLevelDataAndParametersID(14));
    }

    private readonly Scene scene = new Scene();
    private readonly MapModel map = new MapModel(new Point2D(5, 2), new[] { Tile(1, 0, 0), Tile(2, 2, 1), Tile(3, 4, 0) });

    /// <summary>
    /// Adds a MapView with an empty child transform to hold the tile views, then plays the spawn
    /// sequence for the shared map. The sequence length is passed back so the caller can run it to
    /// the end.
    /// </summary>
    private MapView Spawn(out float length)
    {
        var mapView = scene.Add<MapView>();
        var container = new GameObject().transform;
        container.parent = mapView.transform;
        Engine.SetField(mapView, "mTileViewContainer", container);

        length = scene.context.Get<TileAnimationFactory>().CreateSpawnSequence(mapView, map).Play();
        return mapView;
    }

    [Fact]
    public void SpawningMakesAViewForEachTileAndGrowsThemAllAtOnce()
    {
        // Tiles 2 and 3 stand in columns 2 and 4.
        var tutorials = new Dictionary<int, bool[]> { { 0, new[] { false, true, true } }, { 1, new[] { true, true, true } }, { 3, new bool[3] } };
        // Each key is the level id set before a spawn, and each value holds the expected tutorial
        // flags of tiles 1 to 3. Every pass spawns a new MapView into the same scene.
        foreach (var level in tutorials)
        {
            scene.context.Get<CurrentGameplayInfo>().currentLevelID = level.Key;
            float length;
            var mapView = Spawn(out length);
            var views = new[] { 1, 2, 3 }.Select(mapView.GetTile).ToArray();

            Assert.Equal(level.Value, views.Select(view => view.tutorial));
            // Tile 1 at grid (0, 0) sits at (-2, -0.5). That is (5 - 1) / 2 left and (2 - 1) / 2
            // down, which centres the 5 by 2 grid.
            Assert.Equal(new Vector3(-2, -0.5f), views[0].transform.localPosition);
            // Every view starts at zero scale and all of them reach full scale within one shared
            // length, so they grow together.
            Assert.All(views, view => Assert.Equal(Vector3.zero, view.transform.localScale));
            Engine.RunFrame(length);
            Assert.All(views, view => Assert.Equal(Vector3.one, view.transform.localScale));
        }
    }

    [Fact]
    public void RotationTurnsTheViewToTheModelsQuarterTurns()
    {
        float length;
        var mapView = Spawn(out length);
        var factory = scene.context.Get<TileAnimationFactory>();
        var tile = map.GetTile(2, 1);
        var view = mapView.GetTile(2);

        tile.rotation = 3;
        // Passing true makes the rotation instant, so the reported length is 0. Each quarter turn
        // is -90 degrees, so rotation 3 gives -270.
        Assert.Equal(0, factory.CreateRotationSequence(mapView, tile, true).Play());
        Assert.Equal(new Vector3(0, 0, -270), view.transform.localEulerAngles);

        tile.rotation = 1;
        length = factory.CreateRotationSequence(mapView, tile).Play();
        // An animated rotation keeps the old angle until it has run; after its length, rotation 1
        // gives -90.
        Assert.Equal(-270, view.transform.localEulerAngles.z);
        Engine.RunFrame(length);
        Assert.Equal(new Vector3(0, 0, -90), view.transform.localEulerAngles);
    }
}
