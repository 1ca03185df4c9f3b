/*
 * Drives the start scene. Awake sets shared scene state. Start begins loading the game scene in
 * the background with activation held back, plays either the splash animation or the intro
 * directly, and subscribes to language, overlay, discount and daily events. The play buttons later
 * release the held load, in some cases after a wait. languageChange rebuilds the tree panels,
 * localized sprites and daily button state; it runs at Start and on every language change.
 * OnDestroy removes the four event subscriptions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Theme_start : MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene reloads. It is cleared by the first play press, or once the
	/// ten-second check finds PreLoading's queue empty.
	/// </summary>
	public static bool useLoadingImg = true;

	public GameObject zhepanl, loadingImg,DailyloadingImg, Dailyzhepanl;
	public Image su,newsu;
	public GameObject sumax, newsumax;
	public Text sujdText;
	public Text newsujdText;
    public Image treeimg, newtreeimg;
    public Button playbtn;
	public ParticleSystem liziPs,specialLiziPs ,newliziPs;
	public GameObject lizi, specialLizi, newlizi, dailybtnobj, Taskbtn,FakerSplash;
	public RectTransform FakerLogo;
	public GameObject Loadidm;
    private AsyncOperation async;

	public Transform title, tree, newTree, playBtn, dailyBtn;

	private Sequence tween;

	public RectTransform suyebtn, jinbiscbtn, settingbtn, taskbtn, specialbtn, fbbtn;

	public GameObject daCanvas, daContro, startCancvas,newTreePanel;

	public ScrollRect TreesScrollRect;
	public RectTransform TreesRect;
	bool reachMaxTree;

	public Theme_TreesScrollRectManager TTSRM;
	public GameObject leftArrow, rightArrow;
	bool isFisrtAni;

    void Awake() {
		ShareClass.zhepanl = zhepanl;
		ShareClass.guan = -1;
		ShareClass.scen = "Statr2";
        MySprite.initScenSprite("theme_shou");
	}


	void Start() {
		if (PlayerPrefs.HasKey (ShareClass.REACHMAXTREE)) {
			newTreePanel.SetActive (true);
		}
		// Set before the languageChange call below, so that call's first run only clears the flag
		// instead of enabling TTSRM and opening the guide.
		isFisrtAni = true;
		tween = DOTween.Sequence();
        
        // async stays null until preload's 0.2 s wait has ended.
        StartCoroutine(preload());
		// The splash runs only while this shared flag is false, and it is set to true here, so
		// later visits to the scene skip straight to the intro.
		if (ShareClass.usefadeShowInStartSecne) {
			FakerSplash.SetActive (false);
			PlayStartAnimation ();
			specialLiziPs.Play ();
		} else {
			ShareClass.usefadeShowInStartSecne = true;
			StartCoroutine (fakerSplashAni ());
		}
		
		ShareClass.changeEvent += languageChange;
		Discount.backevent += Discount_backevent;
		ShareClass.zhepanlEvent += zhenpset;
		ShareClass.dailyStateEvent += ShareClass_dailyStateEvent;
		languageChange ();
		// The discount check runs only when none of these popups is already showing.
		if (!HuaKuangYd.IsOpen() && !NewLevelsTanChuang.Open() && !DailyOpen.DailyIsOpening && !finishtishi.open() && !LevelSpecial.Open() && !tanchuang.ishaveNowPopup()) {
			Discount.Isopen ();
		}
		StartCoroutine (SetNoLoadingPage ());
    }

    IEnumerator preload() {
        yield return new WaitForSeconds(0.2f);
        // With activation off, Unity loads the scene up to 90% and waits; play, AsyncTrue or
        // afterFadeAni set it to true to switch scenes.
        async = SceneManager.LoadSceneAsync(ShareClass.Theme == ThemeType.normal ? "Game" : "Game2");
        async.allowSceneActivation = false;
    }

	void ShareClass_dailyStateEvent ()
	{
		// The daily button needs the date key, language index 0 and ShareClass.DailyGame all at
		// once; if any is missing it is hidden.
		if (PlayerPrefs.HasKey (ShareClass.DAILYDATE) && ShareClass.languageNow == 0 && ShareClass.DailyGame) {
			dailybtnobj.SetActive (true);
			if (DailySave.haveCoinmonth ()) {
				dailybtnobj.transform.Find ("ying").gameObject.SetActive (true);
			}
		} else {
			dailybtnobj.SetActive (false);
		}
	}

	/// <summary>
	/// With overlayShown true the cover panel is up, so particles are hidden and do not draw over
	/// it; they restart when it goes away.
	/// </summary>
	void zhenpset (bool overlayShown)
	{
		lizi.SetActive (!overlayShown);
		newlizi.SetActive (!overlayShown);
		if (!overlayShown) {
			liziPs.Play ();
			newliziPs.Play ();
		}
	}

	void Discount_backevent ()
	{
		if (!gengxpanl.gxts ()) {
			WeekendYd.open ();
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Returning from the background reruns the discount check, unless AD.ad.pauseType is 1.
		if (!pauseStatus && AD.ad.pauseType != 1) {
			Discount.Isopen ();
		}
	}

	void SunumRefresh() {
		int top = suye.lznum;
		int now = suye.lnum;

		// At grow stage 19 the first tree's label ends as MAX and its max marker shows.
		if (suye.GetGrownum == 19) {
			sujdText.text = string.Format ("{0}/{1}", now, top);
			sujdText.text = "MAX";
			sumax.SetActive (true);
		} else {
			sujdText.text = string.Format ("{0}/{1}", now, top);
			sumax.SetActive (false);
		}
        Sprite spr = suye.Growsprite();
        su.sprite = spr;
		// Once the first tree is maxed, it keeps the max sprite and MAX label, while the live
		// progress text and sprite move to the second tree.
		if (reachMaxTree) {
			sujdText.text = "MAX";
			newsujdText.text = string.Format ("{0}/{1}", now, top);
			sumax.SetActive (true);
			su.sprite = suye.GetFirstMaxTreeSprite ();
			newsu.sprite = spr;
		}
		if (suye.GetGrownum == 40) {
			newsumax.SetActive (true);
			newsujdText.text = "Max";
		}
    }

    void Update() {
        // Escape on the main canvas backs out of the current popup, or opens the quit panel when
        // there is none.
        if (Input.GetKeyDown(KeyCode.Escape) && !daCanvas.activeSelf && !HuaKuangYd.isOpening)
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            else
            {
                quitPanl.open();
            }
        }

        // Escape on the daily canvas with no popup open reloads Start2, which rebuilds this
        // screen.
        if (Input.GetKeyDown(KeyCode.Escape) && daCanvas.activeSelf && !tanchuang.ishaveNowPopup())
        {
            SceneManager.LoadScene("Start2");
        }
    }

    /// <summary>
    /// Checks every 10 s and restarts itself until PreLoading.needtoload is empty. It then clears
    /// useLoadingImg, so play skips the loading image.
    /// </summary>
    IEnumerator SetNoLoadingPage() {
        yield return new WaitForSeconds(10f);
        if (PreLoading.needtoload.Count != 0) {
            StartCoroutine (SetNoLoadingPage ());
        } else {
            useLoadingImg = false;
        }
    }

	public void PlayStartAnimation() {
		StartCoroutine (titleshow());
	}


	/// <summary>
	/// The intro chain: titleshow starts treeshow after one frame, treeshow starts playBtnshow
	/// after 0.2 s, and each step also tweens its own element.
	/// </summary>
	IEnumerator titleshow() {
		yield return null;
		StartCoroutine(treeshow());
        // The title pulses to 1.2 and back to 1, 0.3 s each way, starting from 0.9 after the
        // splash.
        title.transform.DOScale (1.2f, 0.3f).OnComplete(() =>
			{
				title.transform.DOScale (1f, 0.3f).OnComplete(() =>{return; });
				return;
			});
	}
    
	IEnumerator treeshow() {
		yield return new WaitForSeconds(0.2f);
		StartCoroutine (playBtnshow ());
		tree.transform.DOScale (1f, 0.6f).SetEase (Ease.OutBack).OnComplete (() => {
			liziPs.Play ();
			// The max-tree guide opens after the tree lands, but only if the max tree was reached
			// and the "maxtreeyd" key is not yet set.
			if (PlayerPrefs.HasKey (ShareClass.REACHMAXTREE) && !PlayerPrefs.HasKey ("maxtreeyd")) {
				HuaKuangYd.Open ();
			}
			return;
		}).OnStart(() => {
			// The second tree grows at the same time as the first, and scrolling between them is
			// enabled only after it finishes.
			if (newTreePanel.activeSelf) {
				newTreePanel.transform.DOScale (1f, 0.6f).SetEase (Ease.OutBack).OnComplete (() => {
					newliziPs.Play ();
					TreesScrollRect.enabled = true;
					TTSRM.enabled = true;
					return;
				});
			}
			return;
		});

	}

	IEnumerator poptanchuang() {
		yield return new WaitForEndOfFrame ();
		if (!finishtishi.open () && !LevelSpecial.Open ()) {
			Discount.Isopen ();
		}
	}

	IEnumerator playBtnshow() {
		yield return new WaitForSeconds(0.2f);
		bool showTanchuang = false;
		if (dailyBtn.gameObject.activeSelf) {
			StartCoroutine (dailyBtnshow ());
		} else {
			showTanchuang = true;
		}

		// The side buttons slide in only after the play button finishes scaling.
		playBtn.transform.DOScale (1f, 0.6f).SetEase (Ease.OutBack).OnComplete (() => {
			otherBtnsAni();
			return;
		});


    }

	IEnumerator dailyBtnshow() {
		yield return new WaitForSeconds (0.2f);
		dailyBtn.transform.DOScale (1f, 0.6f).SetEase (Ease.OutBack);
	}

	/// <summary>
	/// The side buttons slide to fixed x positions: 0 for two of them, 91 for two and -91 for two.
	/// </summary>
	public void otherBtnsAni() {
		suyebtn.DOAnchorPosX(0f, 0.3f);
		jinbiscbtn.DOAnchorPosX(0f, 0.3f);
		taskbtn.DOAnchorPosX(91f, 0.3f);
		settingbtn.DOAnchorPosX(91f, 0.3f);
		specialbtn.DOAnchorPosX(-91f, 0.3f);
		fbbtn.DOAnchorPosX(-91f, 0.3f);
	}

	IEnumerator otherBtnAnimation() {
		yield return new WaitForSeconds(0.2f);
		suyebtn.DOAnchorPosX(0f, 0.3f);
		jinbiscbtn.DOAnchorPosX(0f, 0.3f);
		taskbtn.DOAnchorPosX(91f, 0.3f);
		settingbtn.DOAnchorPosX(91f, 0.3f);
		specialbtn.DOAnchorPosX(-91f, 0.3f);
		fbbtn.DOAnchorPosX(-91f, 0.3f);
	}

	/// <summary>
	/// Routes the press three ways: if isfinishPlay is true, load Page2; on the first press while
	/// the loading image is in use, show it and activate after AsyncTrue's wait; otherwise activate
	/// the held scene at once.
	/// </summary>
	public void play() {
		PlaySound.Psound.playsound(0);
		if (useLoadingImg) {
			loadingImg.SetActive(true);
			liziPs.gameObject.SetActive (false);
			if (reachMaxTree) {
				newliziPs.gameObject.SetActive (false);
			}
			specialLiziPs.gameObject.SetActive (false);
		}

        ReadChapter.read ();
		if (Generalfunction.instance.isfinishPlay()){
			SceneManager.LoadScene("Page2");
		} else if (useLoadingImg) {
			useLoadingImg = false;
			StartCoroutine (AsyncTrue());
		} else {
			async.allowSceneActivation = true;
		}
    }

    IEnumerator AsyncTrue() {
        yield return new WaitForSeconds(1f);
        // Yielding a plain bool pauses for one frame; the queue count is read once here and does
        // not hold the coroutine.
        yield return (PreLoading.needtoload.Count == 0);
        async.allowSceneActivation = true;
    }

	public void playNewLevel(){
		// Copies the saved level number into NOWL before the shared play path reads it.
		int number = PlayerPrefs.GetInt("BeforeExtandMaxEnglishLevels_5_3");
		PlayerPrefs.SetInt (ShareClass.NOWL, number);
		play ();
	}

	public void afterFadeAni() {
		async.allowSceneActivation = true;
	}

	IEnumerator fakerSplashAni() {
		yield return (async != null && async.isDone);
		Loadidm.SetActive (false);
		FakerLogo.DOAnchorPosY (630f, 0.5f).OnUpdate (() => {
			FakerLogo.DOScale(0.9f, 1f);
			return;
		}).OnComplete (() => {
			// The title is set to 0.9 so that titleshow's pulse grows it from there.
			title.transform.localScale = Vector3.one * 0.9f;
			FakerSplash.SetActive (false);
			PlayStartAnimation ();
			return;
		});
	}

	public void languageChange() {
		reachMaxTree = false;
		if (PlayerPrefs.HasKey (ShareClass.REACHMAXTREE)) {
			reachMaxTree = true;
			newTreePanel.SetActive (true);
			TreesScrollRect.enabled = true;
			if (PlayerPrefs.HasKey ("maxtreeyd")) {
				// Once the guide key exists, the trees strip starts 1080 to the left; otherwise it
				// starts at the origin.
				TreesRect.anchoredPosition = new Vector2 (-1080f, 0f);
			} else {
				TreesRect.anchoredPosition = new Vector2 (0f, 0f);
			}
			// Only calls after the first one enable TTSRM and open the guide.
			if (!isFisrtAni) {
				TTSRM.enabled = true;
				HuaKuangYd.Open ();
			} else {
				isFisrtAni = false;
			}
		} else {
			newTreePanel.SetActive (false);
			TreesScrollRect.enabled = false;
			TreesRect.anchoredPosition = new Vector2 (0f, 0f);
			TTSRM.enabled = false;
			if (isFisrtAni) {
				isFisrtAni = false;
			}
			leftArrow.SetActive (false);
			rightArrow.SetActive (false);
		}
		// The chapter text is chosen by indexing ReadChapter.Langue with the current language
		// index.
		ReadChapter.sr = Resources.Load (ReadChapter.Langue [ShareClass.languageNow])as TextAsset;
		string st = string.Format ("shouye-huabu-{0}", ShareClass.languageNow);
		treeimg.sprite = MySprite.GetScenSprite (st);
		if (reachMaxTree) {
			newtreeimg.sprite = MySprite.GetScenSprite (st);
		}
		// Sprite variant 0 is used for the normal and highlighted states, and variant 1 for
		// pressed and disabled.
		st = string.Format("shouye-play{0}-{1}", ShareClass.languageNow, 0);
		playbtn.GetComponent<Image> ().sprite = MySprite.GetScenSprite (st);
		SpriteState state = new SpriteState ();
		state.highlightedSprite = MySprite.GetScenSprite (st);
		st = string.Format ("shouye-play{0}-{1}", ShareClass.languageNow, 1);
		state.pressedSprite = MySprite.GetScenSprite (st);
		state.disabledSprite = MySprite.GetScenSprite (st);
		playbtn.spriteState = state;
		SunumRefresh();
		// Turning the task button off and then on again re-runs its enable callbacks when language
		// 0 keeps it active.
		Taskbtn.SetActive (false);
		Taskbtn.SetActive (ShareClass.languageNow == 0);
		NewCelue.IsDailychallenge ();
		ShareClass_dailyStateEvent ();
		// firstshowDcbtn is false only during the first call, so the forced scale of one applies
		// only on later language changes; at start the intro tween scales the button.
		if (PlayerPrefs.HasKey (ShareClass.DAILYDATE) && ShareClass.DailyGame && ShareClass.languageNow == 0 && firstshowDcbtn) {
			dailybtnobj.SetActive (true);
			dailybtnobj.transform.localScale = Vector3.one;
		}
		firstshowDcbtn = true;
	}
	bool firstshowDcbtn;
	void OnDestroy() {
		ShareClass.changeEvent -= languageChange;
		ShareClass.zhepanlEvent -= zhenpset;
		Discount.backevent -= Discount_backevent;
		ShareClass.dailyStateEvent -= ShareClass_dailyStateEvent;
	}
    //设置界面
    public void setbtn() {
		SettingP.Opentn("Setting");
    }
    //音效测试
    public void testS() {
        PlaySound.Psound.testSound();
    }
    //打卡界面
    public void dailyCanvasTest() {
		PlaySound.Psound.playsound(0);
		// Reactivates the calendar and reward clones if they were created earlier.
		Transform kalendar = daCanvas.transform.parent.Find ("Theme_kalendar(Clone)");
		Transform reward = daCanvas.transform.parent.Find ("Theme_Reward(Clone)");
		if (kalendar != null) {
			kalendar.gameObject.SetActive (true);
		}
		if (reward != null) {
			reward.gameObject.SetActive (true);
		}


		daCanvas.SetActive (true);
		daContro.SetActive (true);
		// From here the daily overlay serves as the shared cover panel.
		ShareClass.zhepanl = Dailyzhepanl;
		startCancvas.SetActive (false);
    }
	//打卡界面关闭
	public void closedailyCanvasTest(){
		PlaySound.Psound.playsound(0);
		SceneManager.LoadScene("Start2");
	}
	//打卡界面游戏关卡开始
	public void DailyPlayBtn(){
		DayBean day = DailySave.GetDayNow ();
		// A day with xing equal to 3 does not start a game; it reloads the scene instead.
		if (day.xing != 3) {
			PlaySound.Psound.playsound (0);
			ShareClass.isDayGame = true;



			if (useLoadingImg) {
				DailyloadingImg.SetActive (true);
				// Moving the loading image to the last sibling draws it above the rest of its
				// parent.
				DailyloadingImg.transform.SetAsLastSibling ();
			}

			if (useLoadingImg) {
				useLoadingImg = false;
				StartCoroutine (AsyncTrue ());
			} else {
				async.allowSceneActivation = true;
			}
		} else {
			closedailyCanvasTest();
		}
	}
}
