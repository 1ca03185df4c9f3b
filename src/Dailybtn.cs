/*
 * Shows a "new" marker or a red dot on the daily challenge button and loads the daily scene on
 * click; the marker is refreshed on start and whenever ShareClass.dailyStateEvent fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dailybtn : MonoBehaviour {

    public GameObject newobj;
    public GameObject dianobj;
    public static AsyncOperation async;

    void Start () {
        ShareClass.dailyStateEvent += ShareClass_dailyStateEvent;
        // Called once directly so the marker is right before any event arrives.
        ShareClass_dailyStateEvent();

    }

    /// <summary>
    /// 显示红点New
    /// </summary>
    private void ShareClass_dailyStateEvent()
    {
        if (!ShareClass.DailyGame|| ShareClass.isDayGame)
            return;  // 不显示，直接返回

        // With no click key yet, newobj is preferred and dianobj is used when newobj is
        // unassigned; a stored 0 shows the dot. The handler only activates objects and never hides
        // them.
        if (!PlayerPrefs.HasKey(ShareClass.DAILYBTNCLICK))
        {
            if (newobj != null)
                newobj.SetActive(true);
            else
                dianobj.SetActive(true);
        } else if (PlayerPrefs.GetInt(ShareClass.DAILYBTNCLICK) == 0)
            dianobj.SetActive(true);

        
    }

    void OnDestroy(){
        // The event is static, so unsubscribing stops it calling into this destroyed button.
        ShareClass.dailyStateEvent -= ShareClass_dailyStateEvent;
	}
    /// <summary>
    /// 每日挑战游戏按钮
    /// </summary>
    public void GotoDailyScen()
    { // 点击后
        PlaySound.Psound.playsound(0);// 播放按钮音乐
        string sceneName = "DailySence";
        // The normal theme loads "OldDailySence" and any other theme "DailySence"; both branches
        // then make the same call.
        if (ShareClass.Theme == ThemeType.normal)
        {
            sceneName = "OldDailySence";
        }
        if (ShareClass.Theme != ThemeType.normal)
        {
            PreLoading.instance.loadScene(sceneName);
        }
        else
            PreLoading.instance.loadScene(sceneName);
    }
}
