using UnityEngine;

/// <summary>
/// The game's levels, in build order.
/// </summary>
public static class Levels
{
    public const int mainMenu = 0;
    public const int slideShow = 1;
    public const int appInfo = 2;
    public const int settings = 3;

    public static void SelectLevel(int level)
    {
        Application.LoadLevel(level);
    }
}
