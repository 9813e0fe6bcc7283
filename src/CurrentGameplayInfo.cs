/// <summary>
/// Holds the current level's id; the context keeps one shared instance.
/// </summary>
public class CurrentGameplayInfo
{
    public int currentLevelID { get; set; }
}
