using System;
using UnityEngine;

/// <summary>
/// Hint-discount offer popup (the "discounttype4_6" test): shown once a day while the discount
/// runs; "discounthinttime4_4" keeps the day it was shown and lets lucktime show its countdown.
/// </summary>
public class Discount : tanchuang
{
    /// <summary>
    /// Raised when the popup closes, or when Isopen shows nothing, so the start-screen popups go on.
    /// </summary>
    public static event DelSendMsg backevent;

    /// <summary>
    /// The discount period is on: the player is in the test and its stop time has not passed.
    /// </summary>
    public static bool isluckday()
    {
        return PlayerPrefs.HasKey(ShareClass.DISCOUNTTYPE4_6) && DateTime.Now < NewCelue.single.DiscountStoptime();
    }

    /// <summary>
    /// Opens the popup when the discount runs and it was not shown today; returns true if opened.
    /// </summary>
    public static bool Isopen()
    {
        string today = DateTime.Now.ToShortDateString();
        if (isluckday() && PlayerPrefs.GetString(ShareClass.DISCOUNTHINTTIME) != today)
        {
            PlayerPrefs.SetString(ShareClass.DISCOUNTHINTTIME, today);
            CreatPrefabsForName("Discount", 0);
            return true;
        }
        if (backevent != null)
        {
            backevent();
        }
        return false;
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        // Off before the next popup turns the cover on again, so it is not enabled once more.
        gameObject.SetActive(false);
        if (backevent != null)
        {
            backevent();
        }
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
