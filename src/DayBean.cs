/// <summary>
/// One day of the daily challenge: Day is 1-based, xing is the stars won (0 to 3).
/// </summary>
[System.Serializable]
public class DayBean
{
    public int Day;
    public int xing;
}
