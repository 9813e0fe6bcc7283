/*
 * Places each tile in a size.x by size.y grid at its position; cells with no tile stay null, a
 * later duplicate wins, and out-of-range positions throw.
 */
using System.Collections.Generic;

public class MapModel
{
    private readonly TileModel[,] tiles;

    public MapModel(Point2D size, IEnumerable<TileModel> tiles)
    {
        this.size = size;
        this.tiles = new TileModel[size.x, size.y];

        foreach (var tile in tiles)
        {
            this.tiles[tile.position.x, tile.position.y] = tile;
        }
    }

    public Point2D size { get; private set; }

    /// <summary>
    /// Null for an empty cell.
    /// </summary>
    public TileModel GetTile(int x, int y)
    {
        return tiles[x, y];
    }
}
