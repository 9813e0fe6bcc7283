/*
 * Holds the last touch position; the context keeps one shared instance.
 */
using UnityEngine;

public class TouchPositionContainer
{
    public Vector2 lastTouchPosition { get; set; }
}
