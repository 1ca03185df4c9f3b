/// <summary>
/// Quest kinds. The values index StasticsReporter.taststr, so they keep its order.
/// </summary>
public enum Quest
{
    Weekend,
    LevelReach,
    TreeBox,
    CoinsSpent,
    CatchFrog,
    Letter_Frequency,
    DailyChallenge
}
