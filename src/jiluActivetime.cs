using UnityEngine;

/// <summary>
/// Total active play time in seconds. Each read adds the session seconds since the last read to
/// the "activetime" pref and returns the new total.
/// </summary>
public static class jiluActivetime
{
    // Session seconds already added to the pref.
    private static int counted = 0;

    public static int totaltime
    {
        get
        {
            int session = (int)Time.realtimeSinceStartup;
            // The clock restarted, so this is a new session.
            if (session < counted)
            {
                counted = 0;
            }
            int total = PlayerPrefs.GetInt(ShareClass.ACTIVETIME) + session - counted;
            counted = session;
            PlayerPrefs.SetInt(ShareClass.ACTIVETIME, total);
            return total;
        }
    }
}
