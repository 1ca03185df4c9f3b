/*
 * Builds the level list for the current pack. It instantiates gPage grids under content, each
 * covering a slice of the pack's levels, sizes content from the level count, then scrolls so the
 * player's current level is in view. Awake sets scene state and stores the localized finish sprite
 * in theme_gL.passspr, which OnDestroy clears. Update restores the coin bar when speobj is hidden
 * and handles Escape.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class theme_Guan : MonoBehaviour {
    public RectTransform Rect;
    public RectTransform content;
	public Transform gPage;//放置关卡表格的预制物
	public GameObject zhepanl,speobj;
    public Text title;
    void Awake() {
        ShareClass.scen = "Guan2";
        ShareClass.zhepanl = zhepanl;
        title.text = ReadChapter.packname[ShareClass.Pack];
        string tempspr = string.Format ("game-guanFinish-{0}", ShareClass.languageNow);
		theme_gL.passspr = MySprite.GetLanguesprite (tempspr);
    }

    void Start() {
		scjinbi.single.gameObject.SetActive (false);
        ShareClass.guan = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
		int[] packval = ReadChapter.packValue(ShareClass.Pack);
		float contentH = 0;
		// packval[0] is the pack's first level and packval[1] its count. Below 30 the pack splits
		// into two grids: 15 levels give 7 and 8, with a height of 15 * 150 + 570 = 2820.
		if (packval [1] == 5) {
			chuangj (packval [0],5,0);
			contentH = 1020f;
		} else if (packval [1] < 30) {
			int firstHalf = packval[1]/2;
			chuangj (packval [0], firstHalf,0);
			chuangj (packval [0]+firstHalf, packval [1] - firstHalf,1);
			contentH = packval [1] * 150 + 570;
		} else if (packval [1] == 30) {
			chuangj (packval [0], 10,0);
			chuangj (packval [0]+10, 10,1);
			chuangj (packval [0]+20, 10,2);
			contentH = 5370;
		} else if (packval [1] == 40) {
			chuangj (packval [0], 10,0);
			chuangj (packval [0]+10, 10, 1);
			chuangj (packval [0]+20, 10,2);
			chuangj (packval [0]+30, 10,3);
			contentH = 7170;
		}
        content.sizeDelta = new Vector2(1080f, contentH);
		// There is no scrolling when the content fits the viewport, or when the reached level lies
		// past this pack.
		if (contentH < Rect.rect.height)
			return;
	    int now = ShareClass.guan - packval [0];
		if (now >= packval [1])
			return;
        // Each row is 150 high below a 210 offset, and each grid gap adds 300. In a 30-level pack,
        // level 12 gives 12 * 150 + 210 + 1 * 300 = 2310.
        float y_half = (now * 150) + 210;
		if (now < packval [1] && packval[1] != 5) {
			if (packval [1] < 30) {
				int padY = packval [1] / 2;
				if (now > padY) {
					y_half += 300f;
				}
			} else {
				int block = now / 10;
                y_half += (block * 300);
			}
		}
		// The offset is clamped so the view never scrolls past the bottom of the content.
		if (contentH - y_half <= Rect.rect.height) {
			y_half = contentH - Rect.rect.height;
		}
		content.anchoredPosition = new Vector2 (0f, y_half);
    }

    /// <summary>
    /// part tells the grid which slice of the pack it shows, counting from 0.
    /// </summary>
    void chuangj(int start, int count, int part) {
        Transform t = Instantiate(gPage);
        t.SetParent(content);
        t.localScale = Vector2.one;
        t.GetComponent<theme_gPage>().init(start, count, part);
    }

    void Update() {
		if (!speobj.activeSelf && !scjinbi.single.gameObject.activeSelf) {
			scjinbi.single.gameObject.SetActive (true);
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (tanchuang.ishaveNowPopup ()) {
				tanchuang.nowPopup.tyback ();
			} else {
				back ();
			}
		}
    }

    public void back() {
		PlaySound.Psound.playsound(0);
		PreLoading.instance.loadScene("Page2");
    }

    void OnDestroy() {
		theme_gL.passspr = null;
    }
}
