/*
 * Shows the word built from the selected keys. gengxingtext joins the tvalue of every
 * KeyParent.keys entry, Texttest shows a given string, and both size the box at 53 units per
 * letter. moveRedy splits str into one Transform per letter from get(), centred on lp and added to
 * now, then hides the box.
 */
using UnityEngine;
using UnityEngine.UI;

public class xsText : xsTextP {
	RectTransform trect;
	public Text text;
	
	void Start () {
		// Saves the box's starting position so moveRedy centres letters on it.
		lp = rect.localPosition;
		trect = text.GetComponent<RectTransform>();
		}

	//更新
	public override void gengxingtext(){
		rect.gameObject.SetActive(true);
		str = string.Empty;
		foreach(KeyParent kb in KeyParent.keys){
			str += kb.tvalue;
		}
		text.text = str;
		int x = str.Length*53;
		
		trect.sizeDelta = new Vector2(x,89);
		rect.sizeDelta = new Vector2(57+x,100);
		}

	public override void Texttest(string Tstr){
		str = Tstr;
		text.text = str;
		int x = str.Length*53;
		trect.sizeDelta = new Vector2(x,89);
		rect.sizeDelta = new Vector2(57+x,100);
		}

	public override void moveRedy(){
		char[] ch = str.ToCharArray();
		int power = ch.Length;
		// Five letters give −106, placing them at −106, −53, 0, 53 and 106 from lp.x.
		float jiange = -(power-1)/2f*53;
		Vector3 p = lp;
		p.x+=jiange;
		for(int i=0;i<power;i++){
			Transform t = @get();
			Text tex = t.GetComponent<Text>();
			t.localPosition = p;
			p.x+=53;
			tex.text = ch[i].ToString();
			now.Add(t);
			}
		rect.gameObject.SetActive(false);
		}
}
