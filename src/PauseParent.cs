/*
 * Pause panel built on the settings panel: in a daily game, init sets its height to y and shows
 * dailyobj. Share stores a preference flag, hides the overlay and this panel, and then asks
 * AskFrends to share using sharetype.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 小猪模式暂停面板上层
/// </summary>
public class PauseParent : SettingP {
    public int y;
	public GameObject dailyobj;
	public int sharetype;

	public Transform sharebtn;

	public Transform coin;


	public GridLayoutGroup grid;

    protected override void init()
    {
		
        if (ShareClass.DailyGame)
        {
            RectTransform r = transform as RectTransform;
            Vector2 vt = r.sizeDelta;
            vt.y = y;
            r.sizeDelta = vt;
            dailyobj.SetActive(true);
        }
	
    }

    protected virtual void setGrip() { 
    
    }

	public void Share()
	{
		PlayerPrefs.SetInt ("askyd4_0",1);
		ShareClass.zhepanlset(false);
		this.gameObject.SetActive (false);

		AskFrends.Single.askAction(sharetype);

	}


}
