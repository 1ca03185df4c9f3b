/*
 * One pack entry in the level list. init fills the title, image and letter limit. The current pack
 * (ShareClass.Pack) also gets the frame sprite, highlight colour, sweep animation and progress
 * text, and earlier packs get the tick. Both become opaque and interactable. selectPage stores the
 * pack and loads the Guan scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class pagelevel : MonoBehaviour {
	
	public Text title;
	public Image imtitle;
	public Text guige;
	public Image kuang;
	public Image finishim;
	public Text Tf;
	public Transform saog;
	public Sprite gou;
	public Sprite k;

	int _page;
	public void init(int page){
		_page = page;
		title.text =  ReadChapter.packname[page];
		int p;
		// Pages above 73 cycle through four images: page 80 gives (80-74)%4+74 = 76, so the key is
		// gqtp77.
		if(page <= 73){
			p = page;
		}else{
			p = (page - 74)%4 + 74;
		}
		
		string str = "gqtp"+ (p+1);
		Debug.Log(str);
		imtitle.sprite = MySprite.GetScenSprite(str);
		string ju = Language.LanguageService.Instance.GetStringByKey("Letter Max",string.Empty);
		guige.text = string.Format("{0} {1}", ShareClass.Maxletter[page], ju);

		bool unlocked = false;
		if(page == ShareClass.Pack){
			kuang.sprite = k; 
			guige.color = new Color(0,212/255.0f,1);
			StartCoroutine(guanAtor());

			finishim.gameObject.SetActive(false);
			Tf.gameObject.SetActive(true);
			int finishNum = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
			int[] packRange = ReadChapter.packValue(page);
			unlocked = true;
			// With FINISHNUM 130 and packValue {120, 25}, this shows 10/25.
			Tf.text = string.Format("<color=#ffd500>{0}</color>/{1}", finishNum-packRange[0], packRange[1]);
			transform.GetComponent<CanvasGroup>().alpha = 1;
		}
		// Packs before the current one get the tick. Later packs leave unlocked false, so the
		// CanvasGroup keeps the alpha and interactivity it already had.
		if(page < ShareClass.Pack){
			finishim.sprite = gou;
			unlocked = true;
			}

		if(unlocked){
			CanvasGroup cg = transform.GetComponent<CanvasGroup>();
			cg.alpha = 1;
			cg.interactable = true;
		}

	}

	/// <summary>
	/// Each 3-second cycle tweens saog from x −513 back to its own position over 2 s, then leaves
	/// it still for 1 s.
	/// </summary>
	IEnumerator guanAtor(){
		saog.gameObject.SetActive(true);
		while(true){
			saog.DOLocalMoveX(-513,2f).From();
			yield return new WaitForSeconds(3f);
			}
		}

	public void selectPage(){
		PlaySound.Psound.playsound(0);
		// Pack is set before the load starts; init compares every entry against it.
		ShareClass.Pack = _page;
		PreLoading.instance.loadScene("Guan");
		}
}
