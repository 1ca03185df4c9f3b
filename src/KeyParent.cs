/*
 * Handles a selectable key tile that the player picks by pressing one key and dragging over
 * others. Keys join a static list shared by every instance in the order they are entered, and
 * moving back onto the previous key removes the last one. Subclasses react through gaibianzt,
 * clear and keySetForbuy. Setting rectposition or calling DoinitActor moves the tile along a
 * curved path in a coroutine, and shuffleflag blocks selection until that move ends. In buykey
 * mode a count badge shows NuminG, and a count of zero hides the badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 按键 上层公共逻辑
/// </summary>
public class KeyParent : MonoBehaviour {
	/// <summary>
	/// When set, tiaoz gives the tile a small random tilt at the end of each move.
	/// </summary>
	protected bool tz=false;
	public bool hasvalue;
	public static int keynum=0;
	public static bool press=false;
    /// <summary>
    /// Ordered selection path shared by all keys; panduan appends to it and trims it, and its last
    /// element is the most recent key.
    /// </summary>
    public static List<KeyParent> keys = new List<KeyParent>();
    public RectTransform Rect;
	/// <summary>
	/// Target of the latest move; a new move snaps here first, so an interrupted animation never
	/// starts from a midway point.
	/// </summary>
	private Vector2 lastV;
	public Text NumInGameT;
	private int _numinG=0;
	public static bool buykey=false;//买key

    public virtual string tvalue { get; set; }

	public Image yinimage;

	/// <summary>
	/// True while startActor or initActor runs; panduan calls clear and refuses selection during
	/// that time.
	/// </summary>
	private bool shuffleflag;//赋值条件

	public bool huacflag = false;//判断划时是否能划过去

	public int NuminG
	{
		get {
			return _numinG;
		}
		// In buykey mode a count of zero hides the badge (scale zero) and calls
		// keySetForbuy(true), and a nonzero count updates the text; outside buykey mode the value
		// is only stored.
		set {
			_numinG = value;
			if (KeyParent.buykey)
			{
				if (_numinG == 0) {
					NumInGameT.transform.parent.localScale = Vector2.zero;
					keySetForbuy(true);
				} else {
					NumInGameT.text = value.ToString ();
				}
			}
		}
	}


    /// <summary>
    /// 出现时的设置
    /// </summary>
    /// <param name="flag"></param>
	public void keyNumSet(bool flag,bool btnf=false)
    {
		Transform t = NumInGameT.transform.parent;
		// With btnf the flag is ignored for scaling: a nonzero badge pulses to 1.3 and back to 1
		// over 0.4 s.
		if(btnf){
			if(_numinG!=0){

				Sequence seq = DOTween.Sequence();
				seq.Append(t.DOScale (1.3f,0.3f));
				seq.Append(t.DOScale (1f,0.1f));
			}

		}else{
			t.localScale = flag ? Vector2.one : Vector2.zero;
		}


		// Reassigning through the property reruns its setter, so in buykey mode a zero count hides
		// the badge that was just shown.
		if (flag) {
		NuminG = _numinG;
		}
        
    }

    
    public virtual void keySetForbuy(bool usedUp) { 
    
    }

    








	//划过去
	void OnMouseDown()
    {
		// The static press flag lets OnMouseEnter on other keys extend the same drag.
		press = true;
        panduan();
    }
    
    void OnMouseEnter()
    {
        if (press)
        {
            panduan();
        }
    }

    
    public void panduan()
    {
		//出现时丌能滑动
		if(shuffleflag){
			clear ();
			return;
		}
		// huacflag lets this key accept a swipe even while the overlay panel or Epanlf is active.
		if(!huacflag){
			if(ShareClass.zhepanl.activeSelf||ShareClass.Epanlf){
				clear ();
				return;
			}
		}
		// Unlike the earlier guards, this one returns without calling clear.
		if(KeyParent.buykey&&_numinG==0){
			return;
		}
        PlaySound.Psound.playsound(1);
       
        int kcount = keys.Count;
		if (kcount > 1)
        {
            
            // Backtracking: with keys [A,B,C], entering B removes C, resets C's scale to 1 and
            // calls C.gaibianzt(0), and B stays selected.
            if (keys[kcount - 2] == this)
            {
                KeyParent r = keys[kcount - 1];
                keys.RemoveAt(kcount - 1);
                r.transform.localScale=Vector3.one;
                r.gaibianzt (0);
               	return;
            }
            

        }

        // A key already in the path is ignored, so a path revisits a key only through
        // backtracking.
        if (keys.Contains(this))
		{
			return;

		}else if (kcount==0 ) { ;
			tishi.single.oncomplete ();
		}
        keys.Add(this);
        gaibianzt(1);


    }
    public virtual void gaibianzt(int type) { }












    /// <summary>
    /// The first assignment places the tile at once and activates it; later assignments animate
    /// from lastV to the new value.
    /// </summary>
    public Vector2 rectposition
	{
		set{
			if (hasvalue) {
				// Stopping by name matches the string-based StartCoroutine below, so only the
				// running move is cancelled.
				StopCoroutine ("startActor");
				Rect.anchoredPosition =lastV;
				StartCoroutine ("startActor", value);
				lastV = value;
			} else {

				hasvalue = true;
				Rect.anchoredPosition = value;
				lastV = value;
				this.gameObject.SetActive (true);
				}

        }
        

	}


	/// <summary>
	/// Runs two 0.3 s legs: from the current spot to the origin while spinning and shrinking to
	/// 0.75, a 0.1 s pause, then from the origin out to the target while restoring full scale. Each
	/// leg is a quadratic Bézier curve built from nested Lerps around control point p1.
	/// </summary>
	IEnumerator startActor(Vector2 position)
	{
		shuffleflag = true;

		transform.DOLocalRotate (new Vector3 (0, 0, -360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (new Vector3 (0.75f, 0.75f, 1), 0.3f);

		float t = 0;
		float time = 0;

		Vector2 p = Rect.anchoredPosition;//初始卡牌位置
		float r = 1;

		// With r = 1, p = (100,0) gives p1 = (50,-100), so the path bows away from the straight
		// line.
		Vector2 p1 = new Vector2 (p.y/r + p.x/2,-p.x/r + p.y/2);


		while (true)
		{
			t += Time.deltaTime;
			// The clamp assigns exactly 0.3f, which the equality check after the yield needs to
			// end the loop on the frame where time reaches 1.
			if(t > 0.3f)
				t = 0.3f;
			time = t / 0.3f;
			Vector2 pos1 = Vector2.Lerp(p,p1 , time);
			Vector2 pos2 = Vector2.Lerp(p1,Vector2.zero , time);

			Vector2 pos= Vector2.Lerp(pos1 , pos2 , time);
			Rect.anchoredPosition = pos;

			yield return null;
			if(t == 0.3f)
			{
				Rect.anchoredPosition =Vector2.zero;
				break;
			}

		}

		yield return new WaitForSeconds(.1f);

		transform.DOLocalRotate (new Vector3 (0, 0, 360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (Vector3.one, 0.3f);
		p = position;
		p1 = new Vector2 (p.y/r + p.x/2,-p.x/r + p.y/2);
		t = 0;
		while (true)
		{
			t += Time.deltaTime;
			if(t > 0.3f)
				t = 0.3f;
			time = t / 0.3f;
			Vector2 pos1 = Vector2.Lerp(Vector2.zero,p1, time);
			Vector2 pos2 = Vector2.Lerp(p1,p , time);
			Vector2 pos= Vector2.Lerp(pos1 , pos2 , time);
			// This leg writes transform.localPosition; the final step snaps anchoredPosition to
			// the exact target.
			transform.localPosition = pos;


			yield return null;
			if(t == 0.3f)
			{
				Rect.anchoredPosition = position;
				tiaoz ();
				shuffleflag = false;
				break;
			}

		}

	}




	/// <summary>
	/// Uses the same snap-then-restart pattern as rectposition, but runs initActor instead.
	/// </summary>
	public void DoinitActor(Vector2 value)
	{
		StopCoroutine ("initActor");
		Rect.anchoredPosition = lastV;
		StartCoroutine ("initActor", value);
		lastV = value;
	}



	/// <summary>
	/// After a 0.65 s wait, runs a single 0.3 s curved leg from the origin to the target, then
	/// applies tiaoz and clears shuffleflag.
	/// </summary>
	IEnumerator initActor(Vector2 position)
	{
		yield return new WaitForSeconds (0.65f);
		shuffleflag = true;

		transform.DOLocalRotate (new Vector3 (0, 0, 360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 0.05f);

		float t = 0;
		float time = 0;

		Vector2 p = Rect.anchoredPosition;//初始卡牌位置
		float r = 1;

		Vector2 p1 = new Vector2 (p.y/r + p.x/2,-p.x/r + p.y/2);

		transform.DOLocalRotate (new Vector3 (0, 0, -360), 0.3f, RotateMode.FastBeyond360);
		transform.DOScale (Vector3.one, 0.3f);
		p = position;
		p1 = new Vector2 (p.y/r + p.x/2,-p.x/r + p.y/2);
		t = 0;

		//中间点 改为右边


		p1 = new Vector2 (p.x/2-p.y, p.y / 2 + p.x);
		// The control point here is (p.x/2 − p.y, p.y/2 + p.x); a target of (100,0) gives
		// (50,100), which bends the arc to the opposite side from startActor.
		while (true)
		{
			t += Time.deltaTime;
			if(t > 0.3f)
				t = 0.3f;
			time = t / 0.3f;

			Vector2 pos1 = Vector2.Lerp(Vector2.zero,p1, time);
			Vector2 pos2 = Vector2.Lerp(p1,p , time);
			Vector2 pos= Vector2.Lerp(pos1 , pos2 , time);
			transform.localPosition = pos;


			yield return null;


			if(t == 0.3f)
			{
				Rect.anchoredPosition = position;
				tiaoz ();
				shuffleflag = false;
				break;
			}
		}
	}

	protected void tiaoz(){
		// The integer Random.Range excludes its maximum, so the tilt is between -10 and 9 degrees.
		// Outside the normal theme the badge rotates by the opposite angle to stay level.
		if (tz) {
			int zht = UnityEngine.Random.Range (-10, 10);
			transform.DOLocalRotate (new Vector3 (0, 0, zht), 0.2f, RotateMode.Fast).SetEase(Ease.Linear);
			if (ShareClass.Theme != ThemeType.normal) {
				NumInGameT.transform.parent.DOLocalRotate (new Vector3 (0, 0, -zht), 0.2f, RotateMode.Fast).SetEase(Ease.Linear);
			}
		}
	}


	/// <summary>
	/// 清空卡牌用
	/// </summary>
	public virtual void clear(){}




	/// <summary>
	/// The looping fade's sequence targets the image's transform, where it is killed when hidden.
	/// </summary>
	public void yingactive(bool flag){
		if (flag) {
			yinimage.gameObject.SetActive (true);
			// Alpha is reset to 0.5 first, so each showing starts the 2 s fade loop from its low
			// point.
			yinimage.color = new Color (1, 1, 1, 0.5f);
			Sequence seq = DOTween.Sequence ();
			seq.Append (yinimage.DOFade (1f, 1f));
			seq.Append (yinimage.DOFade (0.5f, 1f));

			seq.SetLoops (-1, LoopType.Restart).SetTarget (yinimage.transform);
		} else {
			yinimage.gameObject.SetActive (false);
			yinimage.transform.DOKill (false);
		}
	}


    
}
