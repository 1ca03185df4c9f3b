/*
 * Shows one value cell. Type 1 gives half-transparent text on sp[0], type 2 opaque text on sp[1],
 * type 3 leaves sprite, text and colour unchanged, and any other type uses sp[0] with invisible
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Valuebtn: ValueParent {
	public Text text;
	public Sprite[] sp;
	public Image im;

	void Awake(){
		vsize = 100;
		rect = transform.GetComponent<RectTransform>();
		}

	public override void kuanforyd(int n){
		// The frame shows for any nonzero n.
		kuang.gameObject.SetActive(n==0?false:true);
		}

	public override void setValue(string str,int type){
		if(type==2){
			im.sprite = sp[1];
			}else if(type==3){

			}else{
				im.sprite = sp[0];
				}

		// Any non-empty string hides xingpanl; an empty one leaves it as it was.
		if(str!=string.Empty){
			xingpanl.SetActive(false);
			}

		if(type!=3){
			text.text = str;
			}

		if(type==1){
			text.color = new Color(1,1,1,0.5f);
			}else if(type==2){
				text.color = new Color(1,1,1,1);
			}else if(type==3){

			}else{
				text.color = new Color(1,1,1,0);
				}


		this.value = str;
		Vtype = type;
		}
}
