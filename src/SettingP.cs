/*
 * Settings popup whose buttons play a click sound, record a choice in backtype and start the close
 * animation through backAction. When closing finishes, callback hides the overlay and opens the
 * panel that matches backtype. Opentn builds the popup from a prefab name, ignores multi-touch and
 * completes any tweens still running on the last instance.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 小猪模式设置面板
/// </summary>
public class SettingP : tanchuang
{
	protected int type;
	protected int musicType;
	private int backtype;

	//语言图片
	public Sprite[] Contryspr;
	/// <summary>
	/// Transform of the most recently enabled instance, set in OnEnable and used by Opentn.
	/// </summary>
	private static Transform tran;
	public static void Opentn(string str){
		
		if (Input.touchCount > 1) return;
		
		if (tran != null) {
			tran.DOComplete (false);
		}
		
		PlaySound.Psound.playsound (0);
	//	设置面板统计
		StasticsReporter.reportGamebtn ("Pause");
		CreatPrefabsForName( str,  0f,true);
		
	}

	
    protected virtual void init()
	{
		
		
	}

    public void guan()
    {
        PlaySound.Psound.playsound(0);
		// A value of 0 matches no branch in callback, so closing only hides the overlay.
		backtype = 0;
        backAction(this.transform, 0);
	
    }

	protected override void callback(){
		ShareClass.zhepanlset (false);



		if (backtype == 1) {
			helpParent.Helpbtn ();


		} else if (backtype == 2) {
			// -1 is passed when Myfb reports a login and 0 otherwise.
			int n = 0;
			if (Myfb.single.Fbislogin) {
				n = -1;
			}
			FbSavepanl.open (n);
		} else if (backtype == 3) {
			ThemesQiehuan.open ();
		} else if (backtype == 4) {
			Changelange.openbtn ();
		}else if(backtype == 5){
			GiftCodePanel.Open ();
		}
	}

	public void Themebtn()
	{
		PlaySound.Psound.playsound(0);
		backAction(this.transform, 0);
		backtype = 3;
	}

	public void languebtn()
	{
		PlaySound.Psound.playsound(0);
		backAction (this.transform, 0);
		backtype = 4;

	}

	public void rate()
	{
		PlaySound.Psound.playsound(0);
		ShareClass.rate();

		//点赞按钮
		StasticsReporter.reportRate ("Setting");
	}
    public void Policy()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.Policy();
    }

    
	
	public void Help()
	{
		PlaySound.Psound.playsound(0);
		backtype = 1;
		backAction (this.transform, 0);
	}

    public void FBbtn()
    {
        PlaySound.Psound.playsound(0);
		backtype = 2;
		backAction (this.transform, 0);
		
    }

    public void Connect()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.Email();
    
    }

	/// <summary>
	/// Gifts the code.
	/// </summary>
	public void GiftCode(){
		PlaySound.Psound.playsound(0);
		backtype = 5;
		backAction (this.transform, 0);
	}





    private void OnEnable()
    {
        // Registers as the current popup and calls init on every enable, so subclasses such as
        // PauseParent re-apply their layout each time the popup is shown.
        nowPopup = this;
        tran = this.transform;
        init();
    }

    public override void tyback()
    {
        base.tyback();
        // Runs the base behaviour, then closes the popup the same way as guan.
        guan();
    }



}
