public class TileModel
{
    public int id;

    /// <summary>
    /// In quarter turns.
    /// </summary>
    public int rotation;

    public Point2D position;
}
