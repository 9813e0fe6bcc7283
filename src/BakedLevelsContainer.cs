using UnityEngine;

/// <summary>
/// One level-data value for each id from rangeFrom to rangeTo, both included.
/// </summary>
public class BakedLevelsContainer : ScriptableObject
{
    public int rangeFrom;
    public int rangeTo;
    public int generatorParametersID;
    public int[] levelData;

    public int GetLevelData(int id)
    {
        return levelData[id - rangeFrom];
    }
}
