/*
 * Holds LevelObject assets in an int-keyed dictionary, empty at first.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelObjectContainer : ScriptableObject
{
    public Dictionary<int, LevelObject> levels = new Dictionary<int, LevelObject>();
}
