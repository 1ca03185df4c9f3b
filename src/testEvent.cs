using UnityEngine;

/// <summary>
/// Debug logger for analytics and ad events. It is also called from the Android UI thread, so it
/// only writes a log line.
/// </summary>
public static class testEvent
{
    public static void Gaevent(string msg)
    {
        Debug.Log("testEvent: " + msg);
    }
}
