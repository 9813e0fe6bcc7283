/*
 * Looks up level data held in three dictionary-backed containers (regular, special and rewarded)
 * and in a list of baked containers that each cover an inclusive ID range. Custom lookups search
 * the containers in that fixed order, so an ID present in more than one resolves to the regular
 * entry first. Baked lookups scan the list in order and use the first range that contains the ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelContainer : MonoBehaviour
{
    [SerializeField]
    private LevelObjectContainer mLevelContainer;

    [SerializeField]
    private List<BakedLevelsContainer> mBakedLevelContainers;

    [SerializeField]
    private LevelObjectContainer mSpecialLevelContainer;

    [SerializeField]
    private LevelObjectContainer mRewardedLevelContainer;

    public bool HasCustomLevel(int id)
    {
        return mLevelContainer.levels.ContainsKey(id) || mSpecialLevelContainer.levels.ContainsKey(id) || mRewardedLevelContainer.levels.ContainsKey(id);
    }

    /// <summary>
    /// Indexes the special dictionary directly, so an ID that is not in it throws
    /// KeyNotFoundException.
    /// </summary>
    public bool GetSpecialLevel(int id)
    {
        return mSpecialLevelContainer.levels[id];
    }

    public Dictionary<int, LevelObject> rewardedLevels
    {
        get
        {
            return mRewardedLevelContainer.levels;
        }
    }

    public Dictionary<int, LevelObject> specialLevels
    {
        get
        {
            return mSpecialLevelContainer.levels;
        }
    }

    /// <summary>
    /// Returns null rather than throwing when no container holds the ID.
    /// </summary>
    public LevelObject GetCustomLevel(int id)
    {
        if(mLevelContainer.levels.ContainsKey(id))
        {
            return mLevelContainer.levels[id];
        }
        else if(mSpecialLevelContainer.levels.ContainsKey(id))
        {
            return mSpecialLevelContainer.levels[id];
        }
        else if(mRewardedLevelContainer.levels.ContainsKey(id))
        {
            return mRewardedLevelContainer.levels[id];
        }
        else
        {
            return null;
        }
    }

    public bool HasBakedLevel(int id)
    {
        foreach (var container in mBakedLevelContainers)
        {
            if (id >= container.rangeFrom && id <= container.rangeTo)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Example: with a container spanning 10 to 19, ID 15 yields that container's level data for 15
    /// paired with its generator parameters ID. An ID outside every range returns null.
    /// </summary>
    public Tuple<int, int> GetBakedLevelDataAndParametersID(int id)
    {
        foreach(var container in mBakedLevelContainers)
        {
            if(id >= container.rangeFrom && id <= container.rangeTo)
            {
                return new Tuple<int, int>(container.GetLevelData(id), container.generatorParametersID);
            }
        }

        return null;
    }
}
