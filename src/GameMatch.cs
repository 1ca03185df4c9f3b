using UnityEngine;

// Size of the splash canvas, set once by Splash; popups size their covers from it.
public static class GameMatch
{
    public static Vector2 canvasSize;
}
