using DG.Tweening;
using UnityEngine;

/// <summary>
/// Daily calendar screen (Theme_start.daContro). It builds the calendar and reward panels beside
/// itself once and refreshes the calendar each time it is shown.
/// </summary>
public class DailyControl : MonoBehaviour
{
    // Daily puzzles solved since the calendar was last shown.
    public static int getxingnum;

    CalendarPanl kal;

    void OnEnable()
    {
        PlayerPrefs.SetInt(ShareClass.DAILYBTNCLICK, 1);
        if (kal == null)
        {
            Transform tran = Instantiate(PreLoading.instance.gettranForname("kalendar"), transform.parent);
            kal = tran.GetComponent<CalendarPanl>();
            Instantiate(PreLoading.instance.gettranForname("Reward"), transform.parent);
        }
        DailySave.init();
        kal.init();
        // New stars make today's circle pulse once.
        if (getxingnum > 0)
        {
            getxingnum = 0;
            kal.yuan.DOScale(1.3f, 0.3f).SetLoops(2, LoopType.Yoyo);
        }
    }

    // The calendar's month arrows: -1 the month before, 1 the month after.
    public void page(int n)
    {
        PlaySound.Psound.playsound(0);
        DailySave.AddMonth(n);
        kal.init();
    }
}
