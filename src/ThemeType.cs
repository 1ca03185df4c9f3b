/// <summary>
/// Theme numbers as stored in ShareClass.Theme.
/// </summary>
public static class ThemeType
{
    // The old look; every other number is a newer theme.
    public const int normal = 0;
}
