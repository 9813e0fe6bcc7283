/*
 * Serializable pair of a sprite and its string code, set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class ConnectionSpriteContainer
{
    public Sprite sprite;
    public string code;
}
