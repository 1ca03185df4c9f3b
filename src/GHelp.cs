/*
 * Plays an endless help animation: the inherited shou hand moves through four points, and near
 * each one a helpbtn and a helpxian segment are set, hx's endpoint moves and a caption appears.
 * After a pause everything is cleared and the hand jumps back to x −350. Start also fills the
 * letter texts from the localized HelpWord string.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
public class GHelp : helpParent {
	public helpbtn[] Hbtn;
	public helpxian[] Hsx;
	public Hxuxian hx;
	public GameObject[] Text;
	public Text[] wordText;
	public Text[] wordT1;

	void Start () {
		StartCoroutine(Actor());
		string word = Language.LanguageService.Instance.GetStringByKey("HelpWord",string.Empty);
		char[] letters = word.ToCharArray();
		for(int i=0;i<wordText.Length;i++){
			wordText[i].text = letters[i].ToString();
			}
		// The eight wordT1 texts repeat the first four letters: indices 0,1,2,3,0,1,2,3.
		for(int i=0;i<8;i++){
			wordT1[i].text = letters[i%4].ToString();
			}
		}

	IEnumerator Actor(){
		yield return new WaitForSeconds (0.3f);
		while(true){
			shou.gameObject.SetActive(true);
			bool stepDue = true;
			shou.DOLocalMoveX(-150,1).OnUpdate(()=>{
				int x = (int)shou.anchoredPosition.x;
				// stepDue makes each step run once per pass even though OnUpdate fires every
				// frame. Each threshold sits a little before the tween target so the step fires
				// near the end of the move.
				if(x>-190){
					if(stepDue){
						stepDue = false;
						Hbtn[0].set();
						hx.setPoint(new Vector2(-150,0));
						hx.xiuzhen();
						Text[0].SetActive(true);
						}
					}
			});
			yield return new WaitForSeconds(1);

			stepDue = true;
			shou.DOLocalMoveX(150,1).OnUpdate(()=>{
				int x = (int)shou.anchoredPosition.x;
				if(x>110){
					if(stepDue){
						stepDue = false;
						Hbtn[1].set();
						Hsx[0].set();
						hx.setPoint(new Vector2(150,0));
						Text[1].SetActive(true);
						}
					}
					// Unlike the first move, this calls xiuzhen on every tween frame, outside the
					// stepDue guard.
					hx.xiuzhen();
			});
			yield return new WaitForSeconds(1);
			stepDue = true;
			shou.DOLocalMove(new Vector3(0,150),1).OnUpdate(()=>{
				int y = (int)shou.anchoredPosition.y;
				if(y>112){
					if(stepDue){
						stepDue = false;
						Hbtn[2].set();
						Hsx[1].set();
						hx.setPoint(new Vector2(0,150));
						Text[2].SetActive(true);
						}
					}
					hx.xiuzhen();
			});
			yield return new WaitForSeconds (1);

			stepDue = true;
			// The last move takes half the time and hides hx instead of moving its point.
			shou.DOLocalMoveY(-150,0.5f).OnUpdate(()=>{
				int y = (int)shou.anchoredPosition.y;
				if(y<-110){
					if(stepDue){
						stepDue = false;
						Hbtn[3].set();
						Hsx[2].set();
						hx.gameObject.SetActive(false);
						Text[3].SetActive(true);
						}
					}
					hx.xiuzhen();
			});
			// Holds the finished state for 2 seconds before the reset.
			yield return new WaitForSeconds (2);
			// Four buttons and captions and three segments match what the four steps set.
			for(int i=0;i<4;i++){
				Hbtn[i].clear();
				Text[i].SetActive(false);
				}
			for(int i=0;i<3;i++){
				Hsx[i].clear();
				}
			// The next pass's first tween starts from this position.
			shou.anchoredPosition = new Vector2(-350,0);

			yield return new WaitForSeconds (2f);
			}
		}
}
