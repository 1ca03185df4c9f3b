/*
 * Runs one word-puzzle level of the level mode. wakeinit picks the level index and queues popup
 * prefabs for preloading. initGame loads the puzzle string, builds the word tiles and letter keys,
 * and restores saved progress. initGtj then walks a chain of guides and offers, stopping at the
 * first one that reports it is open. Progress lives in PlayerPrefs: NOWL holds the level being
 * played, FINISHNUM the first unfinished level, and FINISHWORD a snapshot written by jiluJINdu and
 * replayed by initvf. success updates those counters and reports statistics. skiplevel advances
 * guan and calls sucClear for the next level.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using Language;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;

public class gameCtroP : GameScene
{
	
   /// <summary>
   /// Letters of the key string that also occur in the word part, filled by pandkey; keyReady makes
   /// one key per entry, so a letter repeated in the key string gives repeated keys.
   /// </summary>
   List<string> keylist4_6 = new List<string>();
   /// <summary>
   /// Prefab that initGtj instantiates under the first tile of the first word when NewCelue reports
   /// the frog active.
   /// </summary>
   public Transform frogorUfo;
   /// <summary>
   /// Weekend quest panel, or null when none exists; initQuest creates, moves or destroys it.
   /// </summary>
   WeekendQuest week;
  
    //提示使用次数,用来统计
    int usehint = 0;

   /// <summary>
   /// Combo counters are reset even for the day game. The day game then disables this component and
   /// returns before single is set, so none of the level set-up below runs.
   /// </summary>
   protected override void wakeinit()
    {
		ShareClass.PlayCombo = 0;
		ShareClass.isComboing = false;
		ShareClass.wordsWhenNoCombo = 0;

		if (ShareClass.isDayGame) {
			base.enabled = false;
			return;
		}

        single = this;
        // The chapter names the map shows, also for a level reached without Play.
        ReadChapter.read();
        // A guan of -1 means no level was chosen. The saved NOWL value is used instead, clamped to
        // the last level: a saved 500 with Guannum 500 gives 499.
        if (ShareClass.guan == -1)
        {
            ShareClass.guan = PlayerPrefs.GetInt(ShareClass.NOWL);
            if (ShareClass.guan >= ShareClass.Guannum)
            {
                ShareClass.guan = ShareClass.Guannum - 1;
            }
            ReadChapter.packNow(ShareClass.guan);
        }

        // The saved skip counter belongs to the level stored in NOWL, so it is dropped when
        // another level is opened.
        if (ShareClass.guan != PlayerPrefs.GetInt(ShareClass.NOWL))
        {
            PlayerPrefs.DeleteKey("skiplevelnum4_4");
        }

        Invoke("preLoadtanchuang", 0.05f);
    }

    public void preLoadtanchuang()
    {
		// The finish and help panels are always queued. The dictionary panel is queued under the
		// same language-0 and wordtest5_1 condition that gives tiles their dictionary click in
		// initguanword. The sale panels are queued only while hsales is 0.
		PreLoading.instance.ScenePreAdd ("finishpanl");
		PreLoading.instance.ScenePreAdd ("Help");
		if ((ShareClass.languageNow == 0) && (PlayerPrefs.GetInt("wordtest5_1") == 0))
		{			
			PreLoading.instance.ScenePreAdd ("DictionaryPanl");
		}
		if (NewCelue.single.getRtype() != -1)
		{			
			PreLoading.instance.ScenePreAdd ("Rate");
		}

		if (PlayerPrefs.GetInt ("hsales") == 0) {


			//update5.7
			PreLoading.instance.ScenePreAdd("FreePanl");
			PreLoading.instance.ScenePreAdd("RemoveAds");
			PreLoading.instance.ScenePreAdd("LevelSpecial");
			PreLoading.instance.ScenePreAdd("VideoWatch");

		}
    }
    public override void nextbtn()
    {
		// The level is skipped only when every word is non-empty and passes testcanf; the first
		// failing word ends the method with nothing changed.
		for (int i = 0;i<vstr.Length;i++)
		{
			if (!testcanf(vstr[i]) || vstr[i] ==  String.Empty)
			{
				return;
			}
		}
		skiplevel();
    }
    public override void skiplevel()
    {
		// success(true) runs before guan is incremented, so it compares the level just played with
		// FINISHNUM and starts no ad. sucClear then sets up the new guan, NOWL stores it, and the
		// levelCflag that success may have set is cleared.
		FrogAndUFO.DontPlay ();
		success (true);

		ShareClass.guan++;
        sucClear();
        PlayerPrefs.SetInt(ShareClass.NOWL, ShareClass.guan);

		finishparent.levelCflag = false;
    }

	/// <summary>
	/// 生成下一关推送文字
	/// </summary>
	void GenxingTuisWord()
	{
		// The push word is the first word, in vstr order, whose first tile's Vtype is neither 2
		// nor 3; when every word fails this test the push word is null.
		for (int i = 0; i < valuearr.Length; i++) {
			
			if (valuearr [i][0].Vtype != 2 && valuearr [i][0].Vtype != 3) {
				
				tuisong.tui_word = vstr [i];
				return;
			}
		}

		tuisong.tui_word = null;
	}

	protected override void setbeforSetValue(int n)
    {
        // An open swipe guide is closed through tyback before the value is placed.
        if (huaciYd.syd)
        {
			
			tanchuang.nowPopup.tyback ();
        }

		// The push word is recomputed before the base call places the value.
		GenxingTuisWord ();

		base.setbeforSetValue (n);
		Mulhint.single.fhKuang ();
		FrogAndUFO.WordFinish ();


    }

    void initQuest()
    {
        // Quests run only for language index 0. When weekflag is set, the panel is created if
        // absent and otherwise moved with MoveAction; when it is not set, an existing panel is
        // destroyed and the field cleared.
        if (ShareClass.languageNow != 0)
            return;

        taskInformation.instance.ReceiveForLevel();
        if (taskInformation.instance.weekflag)
        {
            if (week == null)
            {
                StartCoroutine(weekCreat());
            }
            else
            {
                week.MoveAction();
            }
        }
        else
        {
            if (week != null)
            {
                Destroy(week.gameObject);
                week = null;
            }
        }
    }

    IEnumerator weekCreat()
    {
        // Creation waits one frame. The panel is then parented to the object named Canvas, scaled
        // to one and anchored at (0, 400); the cast assumes the prefab root is a RectTransform.
        yield return null;
        Transform canve = GameObject.Find("Canvas").GetComponent<Transform>();
        Transform prefab = PreLoading.instance.gettranForname("weekGame");

        Transform tran = Instantiate(prefab, canve);

        tran.localScale = Vector2.one;
        RectTransform rect = tran as RectTransform;
        rect.anchoredPosition = new Vector2(0f, 400f);

        week = tran.GetComponent<WeekendQuest>();
    }

    // The level's own set-up, run by GameScene.Start and again by sucClear for the next level.
    protected override void initGame()
    {
        // Order matters: initguanword fills vstr and valuearr and loads ReadPuzzle.puzzleW, which
        // keyReady splits again. GameReady computes Vsize from valuearr before the hint box is
        // sized with it. Keys use 280 for the normal theme and 260 for the others.
        base.initGame();
        initguanword();
        keyReady(ShareClass.Theme == ThemeType.normal ? 280 : 260);
        GameReady();
        initkeySyNum();
        if (ShareClass.Theme == ThemeType.normal)
        {
            Mulhint.single.hintpg.GetComponent<hintScal>().size = Vsize;
        }
        else
        {
            themeHint.size = Vsize;
        }
        // The swipe tutorial of the first level, unless a guide or offer of the start chain is open.
        if (ShareClass.guan == 0 && !PlayerPrefs.HasKey("huaciyd") && !tanchuang.ishaveNowPopup())
        {
            huaciYd.Open();
        }
    }

    /// <summary>
    /// spWnum is reset to -1 before initSpecal searches for the special word. Star tiles are set
    /// only when the frog is inactive. initvf restores saved words before initGtj decides which
    /// guide to open. usehint is reset here and counted by hintreport.
    /// </summary>
    protected void GameReady()
    {
		//增加新游戏类型
		initQuest();

        //增加死完提示
        HintshakeP.clear();
        sucflag = false;
        ep.init();
        Vsize = Generalfunction.instance.initValue(valuearr);
        spWnum = -1;
        
        if(!NewCelue.single.FrogActive())
		{
			
			initSpecal ();
			FrogAndUFO.DontPlay ();
		}
        initvf();
        initGtj();
		//update5.9
		GenxingTuisWord ();
        usehint = 0;
        hintPosition = new point(0, 0);
    }
    protected override void initkeySyNum()
    {
        // Bought keys stay active only when buykeynumlevel4_6, written by buykeySuccess, names the
        // current level. For any other level the key is deleted, so a purchase never carries over
        // to another level.
        bool flag4_6 = true;
        if (!PlayerPrefs.HasKey("buykeynumlevel4_6") ||
            PlayerPrefs.GetInt("buykeynumlevel4_6") != ShareClass.guan)
        {
            flag4_6 = false;
            PlayerPrefs.DeleteKey("buykeynumlevel4_6");
        }
        base.initkeySyNum();
        keybuySet(flag4_6);
    }
    /// <summary>
    /// 付费按钮的设置
    /// </summary>
    /// <param name="flag"></param>
    public void keybuySet(bool flag,bool btnflag = false)
    {
        // Each key receives the original flag. flag is then forced true, leaving the buy button
        // disabled, when guan is below the saved buykeyyd4_6 level or below 16, when
        // letterfrequency5_2 exists and is 0, or when isUseLfAndLH52Vs43 is false. For example, at
        // guan 10 the button stays disabled even if flag was false.
        KeyParent.buykey = flag;
        
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].keyNumSet(flag, btnflag);
        }
       
        //update 5.2  14关开出提示；要么没有次序概率表，要么是统一概率表
        if ((ShareClass.guan < PlayerPrefs.GetInt("buykeyyd4_6") ||
            ShareClass.guan < 16 ||
            (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0)||
            ShareClass.isUseLfAndLH52Vs43==false))
			  {
            flag = true;
        }
        buykeySet(flag);
        buykeyobj.interactable = !flag;
        
    }
    /// <summary>
    /// Empty hook that receives the final flag of keybuySet.
    /// </summary>
    protected virtual void buykeySet(bool flag)
    {

    }
    public override void buykeybtn()
    {
        PlaySound.Psound.playsound(0);
        // The button is disabled at once. While the buy-key guide is open, that guide handles the
        // purchase and the base purchase is not started.
        buykeyobj.interactable = false;
        if (buyKeyYd.isOpen)
        {
            buyKeyYd.single.btnbuy();
            return;
        }
        base.buykeybtn();
    }

    protected override void buykeySuccess()
    {
		StasticsReporter.ReportHintUse4_7 (2);
        // Stores the level of the purchase so that initkeySyNum restores the bought state when
        // this level is set up again.
        PlayerPrefs.SetInt("buykeynumlevel4_6", ShareClass.guan);
    }

    protected override void afterbuyKey()
    {
        keybuySet(true, true);
    }

    protected void initguanword()
    {
        // The title shows guan + 1. puzzleW is split on '-': part 0 holds the key letters and part
        // 1 the words separated by ';'. For example, "ABC-AB;CAB" gives the key "ABC" and the
        // words "AB" and "CAB", which cipaixu then receives by ref.
        title.text = Language.LanguageService.Instance.GetStringByKey("Level", string.Empty)  + (ShareClass.guan + 1).ToString();
        ReadPuzzle.readGuan(ShareClass.guan);

        string[] parts = ReadPuzzle.puzzleW.Split('-');

        vstr = parts[1].Split(';');
		StasticsReporter.levelWordlength = parts [0].Length;

        Generalfunction.instance.cipaixu(ref vstr);
        Skiplevel.init(parts[0].Length, vstr.Length);
        //词牌二维数组
        valuearr = new ValueParent[vstr.Length][];
       
		wordLength.Clear ();

        for (int j = 0; j < vstr.Length; j++)
        {
			// jj copies the loop index so each listener keeps its own word index; a lambda
			// capturing j would see its final value.
			int jj = j;
			wordLength.Add (vstr [j].Length);
            //第J个词牌
            valuearr[j] = new ValueParent[vstr[j].Length];

            for (int i = 0; i < vstr[j].Length; i++)
            {
                valuearr[j][i] = vkarry.Getvbtn();

                // For language 0 with wordtest5_1 at 0, pressing a tile dims its whole word to 0.7
                // alpha, releasing restores 1, and clicking opens the dictionary for that word.
                if (ShareClass.languageNow == 0 && PlayerPrefs.GetInt("wordtest5_1") == 0)
				{
					valuearr [j] [i].ClearEvent ();
					valuearr [j] [i].onPointerDown.AddListener (delegate{valueztai(1,jj);});
					valuearr [j] [i].onPointerUp.AddListener (delegate{valueztai(0,jj);});
					valuearr [j] [i].onPointerClick.AddListener (delegate{CiJieshi(jj);});
				}
            }
        }

		//update 5.7
		if (ShareClass.Theme != ThemeType.normal && ShareClass.isDayGame == false)
		{
			// The staged tile reveal runs only for non-normal themes.
			StartCoroutine (showValueKeys());
		}
    }

	IEnumerator showValueKeys()
	{
		yield return null;
		// rank is the larger of the word count and the last word's length. Step i shows the cells
		// whose word index plus letter index equals i, over 2 * rank - 1 steps. Below rank 6 the
		// delay is 0.8 / (2 * rank - 1) / 2 + 0.01; for rank 4 that is about 0.067 s. Cells
		// outside the jagged array are skipped by the bounds check, and steps with no cell do not
		// wait.
		int rank = valuearr.Length < valuearr[valuearr.Length - 1].Length ? valuearr[valuearr.Length - 1].Length: valuearr.Length;
		int row = rank , col = rank;
		//整体时间为0.8s;

		float deltime = (rank >= 6) ? 0.025f : ((0.8f / (rank * 2 - 1) / 2) + 0.01f) ;
		List<pointXY> pointlist = new List<pointXY> ();

		for (int i = 0; i < col * 2 - 1; i++) {
			
			pointlist.Clear ();
			int sum = i;

			for (int x = 0; x < col ; x++) {

				int hang = sum - x;

				if (isValidIndex (hang, row) && isValidIndex (x,col)) {
					pointXY p; p.x = hang; p.y = x;
					pointlist.Add (p);
				}
			}

			if (pointlist.Count > 0 ) {

				for (int j = 0; j < pointlist.Count; j++) {
					int _x, _y;
					_x = pointlist [j].x;
					_y = pointlist [j].y;

					if (_x < valuearr.Length && _y < valuearr [_x].Length) {
						valuearr [_x] [_y].transform.DOScale (1,0.2f);
					}
				}

				yield return new WaitForSeconds (deltime);
			}
		}

	}

	private struct pointXY
	{
		public int x, y;
	}

	bool isValidIndex(int i,int n)
	{
		return (i >= 0 && i < n);
	}

	/// <summary>
	/// n == 1 means pressed: a sound plays and the word's tiles drop to 0.7 alpha. Any other n
	/// restores 1.
	/// </summary>
	private void valueztai(int n,int word)
	{
		if (n == 1) {
			PlaySound.Psound.playsound(0);
		}
		float alpha = (n != 0) ? 0.7f : 1f;
		for (int i = 0,imax = valuearr[word].Length;i<imax;i++)
		{
			valuearr[word][i].cang.alpha = alpha;
		}
	}

	private void CiJieshi(int n)
	{
		//词义框已经创建 点词义相当于关词义
		if (tanchuang.ishaveNowPopup ()) {
			
			if (tanchuang.tcName == "Dicyd") {
				
				tanchuang.nowPopup.tyback ();
				DictionaryBuy.Open (vstr [n]);

			}
			return;
		}
		int letterCount = valuearr [n].Length;
		List<int> index = new List<int> ();

		// Positions whose Vtype is table are passed to the dictionary as the letters still hidden.
		for (int i = 0; i < letterCount; i++) {

			if (valuearr [n] [i].Vtype == ValueParent.type.table) {
				index.Add (i);
			}
		}

		DictionaryBuy.Open (vstr [n], index);
	}

    private void pandkey()
    {
        // testkey gets the whole key string, but a key letter is kept only if the word part
        // contains it. For example, key "ABCD" with words "AB;CAB" keeps A, B and C.
        string[] ss = ReadPuzzle.puzzleW.Split('-');
        string keyString = ss[0];
        testkey = keyString;
        keylist4_6.Clear();
        char[] keyChars = keyString.ToCharArray();
        foreach (var item in keyChars)
        {
            string letter = item.ToString();
            if (ss[1].Contains(letter))
            {
                keylist4_6.Add(letter);
            }
        }
    }

    IEnumerator showScale(List<KeyParent> keylist)
    {
        // Before the swipe guide has been seen (no huaciyd key), keys are shown at full size at
        // once. Otherwise all keys start at zero scale, and each pops to 1.2 and back to 1, one
        // every 0.05 s.
        if (!PlayerPrefs.HasKey("huaciyd"))
        {
            for (int i = 0; i < keylist.Count; i++)
            {
                keylist[i].transform.localScale = Vector2.one;
            }
            yield break;
        }
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].transform.localScale = Vector2.zero;
        }
        for (int i = 0; i < keylist.Count; i++)
        {
            yield return new WaitForSeconds(0.05f);
            Transform tran = keylist[i].transform;
            tran.DOScale(1.2f, 0.2f).OnComplete(() =>
            {

                tran.DOScale(1f, 0.1f);
            });
        }
    }
    protected void keyReady(int R)
    {

        pandkey();
        int keyCount = keylist4_6.Count;
        Generalfunction.instance.InitPosition(keyCount, R);
        KeyParent.keynum = keyCount;
        for (int i = 0, imax = keyCount; i < imax; i++)
        {
            KeyParent v = vkarry.Getkbtn();
            Vector2 r = Generalfunction.instance.position[i];
            // Keys are placed directly for the normal theme and for the first-level guide.
            // Otherwise they start hidden at zero scale and DoinitActor receives the target
            // position.
            if ((ShareClass.guan == 0 && !PlayerPrefs.HasKey("huaciyd")) ||
                ShareClass.Theme == ThemeType.normal)
            {
                v.rectposition = r;
            }
            else
            {
                v.rectposition = Vector2.zero;
                v.transform.localScale = Vector2.zero;
                v.Rect.anchoredPosition = r;
                v.DoinitActor(r);
               
            }

            v.tvalue = keylist4_6[i];
            keylist.Add(v);
        }
    }

    void initGtj()
    {
        AD.ad.cache();
        // The frog is attached to the first tile of the first word, so valuearr must already be
        // filled.
        bool frogGuide = false;
        
		if (NewCelue.single.FrogActive())
        {
            Transform tran = Instantiate(frogorUfo);
            tran.SetParent(valuearr[0][0].transform);
			FrogAndUFO fru = tran.GetComponent<FrogAndUFO> ();
			fru.game = this;

            fru.init(Vsize);
            frogGuide = true;
        }
        // The frog guide opens only once, and only when the frog was created; frogGuide then tells
        // Mulhint whether that guide is showing.
        if (!PlayerPrefs.HasKey("4_3frogyd") && frogGuide != false)
        {
            Frogyd.Open();

        }
        else
        {
            frogGuide = false;
        }

        //修改提示引导  
        Mulhint.single.init(frogGuide);
        // From here each guide or offer that reports itself open ends the chain, so later ones
        // wait for a later level. lucktime opens only when no rating is pending, every earlier
        // step declined, and RemoveAds.isAds is false.
        if (Mulhint.single.Isyd || frogGuide)
        {
            return;
        }
        
        //键盘开关引导
        buyKeyYd.startYd();

        if (buyKeyYd.isOpen)
        {
            return;
        }

        //检查改变键盘引导,得出返回了没有
        if (btnchangeYd.IsYd())
        {
            return;
        }


      


        //至尊会员购买引导
        if (newTree.Open())
            return;

        if (!rate.isRate())
        {
            if (NewCelue.IsDailychallenge())
            {
                return;
            }


            if (QuestYd.yd())
            {
                return;
            }


			if (LevelSpecial.Open ()) {

				return;
			}




            if (NormalTwenty.Open())
            {
                return;
            }
            if (!(RemoveAds.isAds()))
                lucktime.single.openPanl();
        }
    }

    void initvf()
    {
        // The found-word list is cleared before any saved words are replayed.
        vfnum = 0;
        vstrF.Clear();
		//update5.8
		if (ShareClass.Theme != ThemeType.normal && useLetterScaleShowAni) {
			StartCoroutine (showScale (keylist));
		}

#region 校正5.3关卡文字

		// Runs while 5_3LEVELWORDSADJUST is missing; for the listed levels it drops the saved word
		// snapshot. The flag is set even when no level matched, so the check runs at most once
		// while the flag exists.
		if (!UnityEngine.PlayerPrefs.HasKey ("5_3LEVELWORDSADJUST") &&
			UnityEngine.PlayerPrefs.HasKey(ShareClass.FINISHWORD)) {

		
        
			if (ShareClass.guan == 16 ||
                ShareClass.guan == 884 ||
                ShareClass.guan == 918 ||
                ShareClass.guan == 967 ||
                ShareClass.guan == 29 ||
                ShareClass.guan == 751 ||
                ShareClass.guan == 770 ||
                ShareClass.guan == 877 ||
                ShareClass.guan == 937 ||
                ShareClass.guan == 1384 ||
                ShareClass.guan == 1623 ||
                ShareClass.guan == 1885 ||
                ShareClass.guan == 16 ||
                ShareClass.guan == 1113 ||
                ShareClass.guan == 1225 ||
                ShareClass.guan == 1242 ||
                ShareClass.guan == 1669 ||
                ShareClass.guan == 53 ||
                ShareClass.guan == 967 ||
                ShareClass.guan == 1179 ||
                ShareClass.guan == 367 ||
                ShareClass.guan == 1368 ||
                ShareClass.guan == 1384 ||
                ShareClass.guan == 1895 ||
                ShareClass.guan == 54)
            {
				UnityEngine.PlayerPrefs.DeleteKey (ShareClass.FINISHWORD);
            }
        }

		UnityEngine.PlayerPrefs.SetInt ("5_3LEVELWORDSADJUST", 1);

#endregion


        // The snapshot is replayed only when NOWL names this level, because FINISHWORD holds one
        // snapshot for the level saved in NOWL. NOWL is then set to the current level.
        if (PlayerPrefs.GetInt(ShareClass.NOWL) == ShareClass.guan)
        {
            if (PlayerPrefs.HasKey(ShareClass.FINISHWORD))
            {
                finishw(PlayerPrefs.GetString(ShareClass.FINISHWORD));
            }
        }
        PlayerPrefs.SetInt(ShareClass.NOWL, ShareClass.guan);
    }

    void initSpecal()
    {
        // Star tiles appear only on a level past SPELEVEL that is not yet finished. The special
        // word sW is matched case-insensitively against vstr; without sW or a match, nothing
        // changes. speNum limits how many leading tiles of that word get setxing, and the first
        // tile is moved last among its siblings.
        if (ShareClass.guan <= PlayerPrefs.GetInt(ShareClass.SPELEVEL) ||
            ShareClass.guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
            return;
        }

        int w = 10;

        if (ReadPuzzle.sW != null)
        {
            for (int j = 0; j < vstr.Length; j++)
            {
                if (string.Equals(vstr[j], ReadPuzzle.sW, StringComparison.CurrentCultureIgnoreCase))
                {
                    spWnum = j;
                    break;
                }
            }
            if (spWnum == -1)
            {
                return;
            }
            w = speNum(ReadPuzzle.sW);
        }
        else
        {
            return;
        }

        valuearr[spWnum][0].transform.SetAsLastSibling();

        for (int j = 0; j < valuearr[spWnum].Length; j++)
        {
            if (j >= w)
                return;

            valuearr[spWnum][j].setxing();
        }
    }
protected override void ADfinish()
    {
		// When the finish ad is done, the finish panel opens.
		finishparent.Open();
    }

    protected override void success(bool skip = false)
    {
        FrogAndUFO.report();
        
		// The saved word snapshot and the skip counter are cleared for every completion.
		PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);         //5.02修改 过关词语清空
        PlayerPrefs.DeleteKey("skiplevelnum4_4");
        finishparent.pageFflag = false;

        // Only finishing the furthest level (guan equal to FINISHNUM) advances FINISHNUM to guan +
        // 1, sets levelCflag and sends the completion reports. Replaying an earlier level clears
        // levelCflag.
        if (ShareClass.guan == PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
			finishparent.levelCflag = true;

            PlayerPrefs.SetInt(ShareClass.FINISHNUM, ShareClass.guan + 1);
            StasticsReporter.reportLevelcomplete();
            StasticsReporter.FlurryreportLevelcomplet();
			StasticsReporter.ReportItemPriceUserLevels ();
			
			//5.4
			StasticsReporter.Report52VS43UserLevels();

			StasticsReporter.ReportV52USLevels ();
			StasticsReporter.ReportV54IndiaLevelsPlay ();

			//5.5
			StasticsReporter.ReportV55HintLevels();
			StasticsReporter.ReportV55JiliLevels();
            StasticsReporter.ReportV55FullADSLevels();
            Myfb.single.SynchronizeData("update");

        }
        else
        {
            finishparent.levelCflag = false;
        }

        // Completing a chapter's pack sets pageFflag and increments ShareClass.Pack.
        if (ReadChapter.packFinish(ShareClass.guan))
        {
            finishparent.pageFflag = true;
            ShareClass.Pack++;
        }

        // A skipped level starts no ad.
        if (!skip)
        {
            StartCoroutine(AD.ad.guangao());
        }

        StasticsReporter.reportHintPerLevel(usehint);
    }

    protected override void hintreport(int i,int j,int length)
    {
		StasticsReporter.reportLevelHint ();
		// i is reported one-based along with the word length and the word j. usehint feeds
		// reportHintPerLevel in success.
		StasticsReporter.reportHintPrrWord (i + 1,length,vstr[j]);
        usehint++;
    }

    public override void jiluJINdu()
    {
        // After a win, NOWL already points to the next level and no snapshot is kept.
        string t = string.Empty;
        if (sucflag)
        {
                PlayerPrefs.SetInt(ShareClass.NOWL, ShareClass.guan + 1);

            PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
            return;
        }
        // The snapshot is the found words joined by ',', then ';', then one ',' entry per word in
        // vstr order. A found word adds an empty entry; any other word is written with each
        // table-type tile replaced by '0'. For example, with AB found and CAB's second tile
        // hidden, the result is "AB;,C0B,".
        if (vstrF.Count > 0)
            t = string.Join(",", vstrF.ToArray());

        //update 5.3 词牌宽度
        t += ";";
        // When there are no tiles, nothing is saved.
        if (valuearr == null)
            return;

        for (int i = 0; i < valuearr.Length; i++)
        {
            if (vstrF.Contains(vstr[i])) { t += ","; continue; }
            char[] c = vstr[i].ToCharArray();
            for (int x = 0; x < valuearr[i].Length; x++)
            {
                if (valuearr[i][x].Vtype == ValueParent.type.table)
                {
                    c[x] = '0';
                }
            }
            t += new string(c) + ",";
        }
        PlayerPrefs.SetString(ShareClass.FINISHWORD, t);
    }

    
}
