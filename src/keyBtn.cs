/*
 * Letter key: gaibianzt switches between normal (0) and selected (1) sprites and starts or stops a
 * fade on yinimage. It then refreshes the shared line and GameScene's xText, which rebuilds its
 * word from KeyParent.keys. clear deselects every key in keys before emptying the list and the
 * line.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class keyBtn : KeyParent {
	public Sprite[] sp;
	public Sprite[] buysp;
	private Image buyim;
	public Image keyimage;
	public Text text;
	private Color c0 = new Color(100/255.0f,100/255.0f,100/255.0f);
	private Color c1 = new Color(7/255.0f,58/255.0f,101/255.0f);

	void Awake(){
		// buyim is the parent image of NumInGameT; gaibianzt uses it only when KeyParent.buykey is
		// set.
		buyim = NumInGameT.transform.parent.GetComponent<Image>();
		}

	public override string tvalue{
		get{
			return text.text;
			}

		set{
			text.text = value;
			}
		}

	public override void keySetForbuy(bool usedUp){
		if(usedUp){
			keyimage.color = c0;
			text.color = c1;
		}else{
			keyimage.color = Color.white;
			text.color = Color.white;
			}
		}

	/// <summary>
	/// Shared by every key; it must be assigned before gaibianzt or clear runs.
	/// </summary>
	public static lines line;
	public override void gaibianzt(int type){
		//0普通 1选中
		if(keyimage!=null){
			keyimage.sprite = sp[type];
			}

		if(KeyParent.buykey){
			buyim.sprite = buysp[type];
			}

		if(type == 0){
			if(yinimage!=null){
				yinimage.gameObject.SetActive(false);
				// The coroutine was started by name, so it can be stopped by name.
				StopCoroutine("yinactor");
				yinimage.DOKill(false);
				}
			}else{
				yinimage.gameObject.SetActive(true);
				yinimage.color = new Color(1,1,1,0);
				StartCoroutine("yinactor");
				}

		
		line.change();
		GameScene.single.xText.gengxingtext ();
		}

	/// <summary>
	/// One flash per selection: fade in over 0.4 s, then out over 0.4 s.
	/// </summary>
	IEnumerator yinactor(){
		yinimage.DOFade(1,0.4f);
		yield return new WaitForSeconds(0.4f);
		yinimage.DOFade(0,0.4f);
		}


	public override void clear(){
		// Each gaibianzt(0) refreshes the text while keys still holds every entry; the list
		// empties only afterwards.
		foreach(keyBtn kb in keys){
			kb.gaibianzt(0);
			}
		keys.Clear();
		line.clear();
		
		}
		
}
