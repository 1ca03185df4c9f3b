/// <summary>
/// Opens the lucky wheel (choujiang, prefab "LuckyWheel") over the result popup.
/// </summary>
public static class LuckyWheel
{
    public static void Open()
    {
        tanchuang.CreatPrefabsForName("LuckyWheel");
    }
}
