using System;
using UnityEngine;

/// <summary>
/// Reward-video button in the game scene. It shows while a video is ready and opens VideoWatch.
/// </summary>
public class Adbtn : MonoBehaviour
{
    /// <summary>
    /// Seconds left until the next video may be watched ("Freetime", set by AD.jiangli).
    /// </summary>
    public static int jilitime
    {
        get
        {
            if (!PlayerPrefs.HasKey("Freetime"))
            {
                return 0;
            }
            double s = (Convert.ToDateTime(PlayerPrefs.GetString("Freetime")) - DateTime.Now).TotalSeconds;
            return s > 0 ? (int)s : 0;
        }
    }

    /// <summary>
    /// True while today's number of reward videos is below the daily cap.
    /// </summary>
    public static bool AboutJili()
    {
        return PlayerPrefs.GetInt(ShareClass.FREENUM) < chelue.freenumb;
    }

    void Start()
    {
        ShareClass.AdbtnEvent += refresh;
        refresh();
    }

    void OnDestroy()
    {
        ShareClass.AdbtnEvent -= refresh;
    }

    // AD raises AdbtnEvent after caching or playing a video.
    void refresh()
    {
        gameObject.SetActive(AD.ad.Hascash());
    }

    public void click()
    {
        PlaySound.Psound.playsound(0);
        VideoWatch.Open();
    }
}
