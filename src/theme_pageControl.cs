/*
 * Builds the pack selection screen: it lays out page prefabs under cont, sizes cont from
 * ShareClass.Packnum, and scrolls to the page that holds the current pack. Awake resets the
 * current pack and stores the localized finish sprite, which OnDestroy clears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class theme_pageControl : MonoBehaviour {
    public GameObject zhepanl,speobj;
    public RectTransform rectS, cont;
    public Transform page;//放置关卡表格的预制物

    void Awake() {
		ReadChapter.packNow (-1);
        ShareClass.zhepanl = zhepanl;
        ShareClass.scen = "Page2";
        string tempspr = string.Format("game-pagefinish-{0}", ShareClass.languageNow);
		theme_pL.finspr = MySprite.GetLanguesprite (tempspr);
    }

    void Start() {
        float y_s = rectS.rect.height;
        float startY;//开始位置

		scjinbi.single.gameObject.SetActive (false);
        startY = 0f;
		// Packs after the first two fill four per page. With Packnum 11 there are 9 / 4 + 1 = 3
		// pages, and a remainder of 1 adds a fourth, giving a height of 650 + 2020 + 220 + 290 +
		// 180 = 3360.
		int pageCount = (ShareClass.Packnum-2)/4 +1;
        int jie = (ShareClass.Packnum - 2) % 4;

        int haih = 650 + (1010 * (pageCount-1)) + 220;
        if (jie > 0)
        {
            pageCount++;
            haih += 290 + (180 * jie );
        }
        cont.sizeDelta = new Vector2(1080f, haih);
        for (int i = 0; i < pageCount; i++)
        {
            Transform t = Instantiate(page);
            t.SetParent(cont);
            t.localScale = Vector2.one;
            t.GetComponent<theme_pageP>().setNum(i);
        }

        // The current pack is worked out again from the saved level number.
        ReadChapter.packNow(PlayerPrefs.GetInt(ShareClass.NOWL));
        
        if (ShareClass.Pack > 1)
        {
            // Pack 7 scrolls to 650 + 1010 * ((7 - 2) / 4) = 1660, clamped below so the view stays
            // inside the content.
            startY = 650 + (1010 * ((ShareClass.Pack - 2) / 4));
        }
        if (startY > haih - y_s)
        {
            startY = haih - y_s;
        }
        cont.anchoredPosition = new Vector2(0, startY);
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
		PlaySound.Psound.playsound (0);
		PreLoading.instance.loadScene("Start2");
    }

    void OnDestroy() {
		theme_pL.finspr = null;
    }
}
