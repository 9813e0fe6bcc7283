using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part, and the map's: starts gameplay, ends the invert animation, presses the
/// pixel given as "x y" (else the centre), and prints what the game then holds.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        var scene = new Scene();
        Engine.RunFrame(1);

        scene.context.Get<StartGameplaySignal>().Dispatch();
        scene.context.Get<MapViewInvertAnimationCompleteSignal>().Dispatch();
        Engine.RunFrame(1);

        var press = new Vector2(Screen.width / 2f, Screen.height / 2f);
        if (args.Length == 2)
        {
            press = new Vector2(float.Parse(args[0]), float.Parse(args[1]));
        }
        Engine.Press(press);
        Engine.RunFrame(1);

        var touch = scene.context.Get<TouchPositionContainer>().lastTouchPosition;
        var color = scene.camera.backgroundColor;
        Console.WriteLine("level id: " + scene.context.Get<CurrentGameplayInfo>().currentLevelID);
        Console.WriteLine($"touch position: ({touch.x}, {touch.y})");
        Console.WriteLine($"background colour: ({color.r}, {color.g}, {color.b}, {color.a})");
        Console.WriteLine("UI button interactable: " + scene.uiButton.button.interactable);
    }
}
