/*
 * Runs the daily-challenge version of the word-cross scene and disables itself outside daily mode.
 * Start reads today's puzzle index, then initGame builds the grid and letter keys for level guan,
 * restores saved progress and applies the key-purchase state. In themed (non-normal) modes, the
 * grid cells are sorted into a column/row matrix so they can appear along diagonals, and at the
 * end each key shrinks away before success runs. Partial progress is written to PlayerPrefs as a
 * string by jiluJINdu and read back through initvf. success advances puzzleIndex and stores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyGame : GameScene
{
	/// <summary>
	/// Grid coordinate used by showDailyValueKeys: x is the column index into tempVp and y is the
	/// row index.
	/// </summary>
	private struct pointXY
	{
		public int x;

		public int y;
	}

	public GameObject dailyIm;

	private int[] guanarr = new int[3] { 0, 100, 200 };

	private int level;

	public GameObject zheimobj;

	public Sprite buykeySpr;

	public Sprite buyKeylockSpr;

	public Sprite LFdeng;

	public CanvasGroup buykeyCanv;

	public Text LetterFrequencyCoinText;

	private int guan;

	private int puzzleIndex;

	private int dayLevel;

	/// <summary>
	/// Every grid cell from valuearr in one flat list, reordered in place by sortVakueKeys.
	/// </summary>
	private List<ValueParent> lvp = new List<ValueParent>();

	/// <summary>
	/// Used only as sets of distinct PosY and PosX values for counting rows and columns; each key
	/// maps to itself.
	/// </summary>
	private Dictionary<float, float> rowDic = new Dictionary<float, float>();

	private Dictionary<float, float> colDic = new Dictionary<float, float>();

	/// <summary>
	/// Distinct PosX values in ascending order; a value's index is its column in tempVp.
	/// </summary>
	private List<float> PositionXList = new List<float>();

	/// <summary>
	/// Distinct PosY values, highest first; a value's index is its row in tempVp.
	/// </summary>
	private List<float> PositionYList = new List<float>();

	/// <summary>
	/// Cell matrix indexed [column][row]; slots with no cell at that position stay null.
	/// </summary>
	private ValueParent[][] tempVp;

	private Kthemes[] KthemesArray;

	protected override void wakeinit()
	{
		// Outside daily mode this returns before registering as GameScene.single or preloading the
		// daily pause and finish scenes.
		if (!ShareClass.isDayGame)
		{
			base.enabled = false;
			return;
		}
		if (dailyIm != null)
		{
			dailyIm.SetActive(true);
		}
		GameScene.single = this;
		// The help popup keeps opening until the DAILYHELP key exists.
		if (!PlayerPrefs.HasKey(ShareClass.DAILYHELP))
		{
			dailyHp.Open();
		}
		PreLoading.instance.ScenePreAdd("DailyPause");
		PreLoading.instance.ScenePreAdd("dailyfinish");
	}

	private void Start()
	{
		if (ShareClass.Theme != ThemeType.normal)
		{
			MySprite.initScenSprite("key");
		}
		// Only the last two digits of the stored level are used; guan adds puzzleIndex * 100, so 1234
		// with puzzleIndex 2 gives 34 + 200 = 234.
		dayLevel = PlayerPrefs.GetInt(ShareClass.DAILYLEVEL) % 100;
		DayBean dayNow = DailySave.GetDayNow();
		// The day's xing value becomes the puzzle index; the title shows it plus one, out of 3.
		puzzleIndex = dayNow.xing;
		PlayerPrefs.SetInt(ShareClass.DAILYDATELEVEL, puzzleIndex);
		testEvent.Gaevent(string.Format("daily num:{0}", puzzleIndex));
		// Must run after puzzleIndex and dayLevel are set, because initguanword derives guan from
		// them.
		initGame();
		if (ShareClass.Theme != ThemeType.normal)
		{
			Image coverImage = zheimobj.GetComponent<Image>();
			coverImage.sprite = buykeySpr;
			coverImage.color = new Color(1f, 1f, 1f, 0.35f);
			// When letterfrequency5_2 is stored as 0, the cover shows the locked sprite at full
			// opacity, the coin counter is hidden and the buy-key button takes the LFdeng sprite.
			if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0)
			{
				coverImage.sprite = buyKeylockSpr;
				coverImage.color = new Color(1f, 1f, 1f, 1f);
				LetterFrequencyCoinText.transform.parent.gameObject.SetActive(false);
				buykeyobj.GetComponent<Image>().sprite = LFdeng;
			}
		}
	}

	protected override void initGame()
	{
		base.initGame();
		initguanword();
		bool isNormalTheme = ShareClass.Theme == ThemeType.normal;
		// Second argument to InitPosition for laying out the keys: 280 in the normal theme, 260
		// otherwise.
		int r = ((!isNormalTheme) ? 260 : 280);
		keyReady(r);
		if (isNormalTheme)
		{
			// From() makes the key panel slide up from y = -1460 to its placed position over 0.8
			// s.
			vkarry.keyPanl.DOLocalMoveY(-1460f, 0.8f).From().SetEase(Ease.OutBack);
			Mulhint.single.hintpg.GetComponent<hintScal>().size = Vsize;
		}
		else
		{
			themeHint.size = Vsize;
		}
		// Progress restore needs valuearr and keylist, so it runs after both are built; the
		// purchase state is applied last.
		GameReay();
		initkeySyNum();
	}

	protected void initguanword()
	{
		// Each of the three daily puzzles takes a separate block of 100 levels: the puzzle at
		// puzzleIndex maps to dayLevel + puzzleIndex * 100.
		guan = dayLevel + puzzleIndex * 100;
		title.text = (ShareClass.Theme != ThemeType.normal) ? string.Format("Daily {0}/3", puzzleIndex + 1) : string.Format("Daily Challenge {0}/3", puzzleIndex + 1);
		// CrossValue fills valuearr and vstr for level guan and returns the grid size that the
		// hint scalers use.
		Vsize = Generalfunction.instance.CrossValue(out valuearr, out vstr, guan);
		if (ShareClass.Theme != ThemeType.normal)
		{
			sortVakueKeys();
			StartCoroutine(showDailyValueKeys());
		}
		// Rebuilt in vstr order, one entry per word holding its letter count.
		wordLength.Clear();
		for (int i = 0; i < vstr.Length; i++)
		{
			wordLength.Add(vstr[i].Length);
		}
	}

	private void sortVakueKeys()
	{
		// Rebuilds tempVp from scratch. Both bubble sorts compare exact float positions, so two
		// cells count as the same column or row only when their positions are exactly equal.
		lvp.Clear();
		int rowCount = 0;
		int columnCount = 0;
		rowDic.Clear();
		colDic.Clear();
		PositionXList.Clear();
		PositionYList.Clear();
		int index = 0;
		for (int i = 0; i < valuearr.Length; i++)
		{
			for (int j = 0; j < valuearr[i].Length; j++)
			{
				lvp.Add(valuearr[i][j]);
			}
		}
		// First pass: ascending PosX, which is why PositionXList comes out sorted left to right.
		for (index = 0; index < lvp.Count; index++)
		{
			for (int k = 0; k < lvp.Count - 1 - index; k++)
			{
				if (lvp[k].PosX > lvp[k + 1].PosX)
				{
					ValueParent value = lvp[k];
					lvp[k] = lvp[k + 1];
					lvp[k + 1] = value;
				}
			}
		}
		for (index = 0; index < lvp.Count; index++)
		{
			float posX = lvp[index].PosX;
			if (!PositionXList.Contains(posX))
			{
				PositionXList.Add(posX);
			}
		}
		// Second pass: descending PosY, so PositionYList starts at the highest row.
		for (index = 0; index < lvp.Count; index++)
		{
			for (int l = 0; l < lvp.Count - 1 - index; l++)
			{
				if (lvp[l].PosY < lvp[l + 1].PosY)
				{
					ValueParent value2 = lvp[l];
					lvp[l] = lvp[l + 1];
					lvp[l + 1] = value2;
				}
			}
		}
		for (index = 0; index < lvp.Count; index++)
		{
			float posY = lvp[index].PosY;
			if (!PositionYList.Contains(posY))
			{
				PositionYList.Add(posY);
			}
		}
		// columnCount and rowCount end up equal to the counts of PositionXList and PositionYList.
		for (index = 0; index < lvp.Count; index++)
		{
			float posX2 = lvp[index].PosX;
			float posY2 = lvp[index].PosY;
			if (!colDic.ContainsKey(posX2))
			{
				columnCount++;
				colDic[posX2] = posX2;
			}
			if (!rowDic.ContainsKey(posY2))
			{
				rowCount++;
				rowDic[posY2] = posY2;
			}
		}
		tempVp = new ValueParent[columnCount][];
		for (int m = 0; m < columnCount; m++)
		{
			tempVp[m] = new ValueParent[rowCount];
		}
		int column = 0;
		int row = 0;
		// Example: cells at X {-100, 0, 100} and Y {50, -50} make a 3×2 matrix, and the cell at
		// (0, -50) goes to tempVp[1][2-1], which is tempVp[1][1].
		for (index = 0; index < lvp.Count; index++)
		{
			float posX3 = lvp[index].PosX;
			float posY3 = lvp[index].PosY;
			column = PositionXList.IndexOf(posX3);
			row = PositionYList.IndexOf(posY3);
			tempVp[column][row] = lvp[index];
		}
	}

	private IEnumerator showDailyValueKeys()
	{
		// Every column holds rowCount slots, so rank is the larger of the column and row counts,
		// and the loops cover a rank×rank square.
		int rank = ((tempVp.Length >= tempVp[tempVp.Length - 1].Length) ? tempVp.Length : tempVp[tempVp.Length - 1].Length);
		int row = rank;
		int col = rank;
		// Pause between diagonals: 0.025 s from rank 6 upward; otherwise 0.8/(2·rank−1)/2 + 0.01.
		// For rank 3 that is 0.8/5/2 + 0.01 = 0.09 s, so the 5 diagonals take about 0.45 s.
		float deltime = ((rank >= 6) ? 0.025f : 0.8f / (float)(rank * 2 - 1) / 2f + 0.01f);
		List<pointXY> lp = new List<pointXY>();
		// Each k is one anti-diagonal, holding the cells whose column plus row equals k; those
		// cells grow to full scale together.
		for (int k = 0; k < col * 2 - 1; k++)
		{
			lp.Clear();
			int sum = k;
			for (int i = 0; i < col; i++)
			{
				int j = sum - i;
				if (isValidIndex(j, row) && isValidIndex(i, col))
				{
					pointXY item = default(pointXY);
					item.x = j;
					item.y = i;
					lp.Add(item);
				}
			}
			if (lp.Count <= 0)
			{
				continue;
			}
			for (int l = 0; l < lp.Count; l++)
			{
				int x = lp[l].x;
				int y = lp[l].y;
				// The square can be larger than one side of the matrix, and some slots are empty,
				// so out-of-range or null cells are skipped.
				if (x < tempVp.Length && y < tempVp[x].Length && tempVp[x][y] != null)
				{
					tempVp[x][y].transform.DOScale(1f, 0.2f);
				}
			}
			yield return new WaitForSeconds(deltime);
		}
	}

	private bool isValidIndex(int i, int n)
	{
		return i >= 0 && i < n;
	}

	protected override void valueArrf()
	{
		// A cell of type table counts as unfilled. A word is complete when none of its cells is a
		// table, and it is handled only once because it is added to vstrF. A word with no cells
		// counts as complete right away.
		int wordCount = vstr.Length;
		bool finished = false;
		for (int i = 0; i < wordCount; i++)
		{
			if (vstrF.Contains(vstr[i]))
			{
				continue;
			}
			int letterCount = valuearr[i].Length;
			finished = true;
			for (int j = 0; j < letterCount; j++)
			{
				if (valuearr[i][j].Vtype == ValueParent.type.table)
				{
					finished = false;
					break;
				}
			}
			if (finished)
			{
				vstrF.Add(vstr[i]);
				StartCoroutine(setValue(i));
			}
		}
	}

	protected void keyReady(int R)
	{
		// One key is created for each character of the level's words string, in string order.
		string words = ReadPuzzle.GetdailyLevel(guan).words;
		testkey = words;
		ReadPuzzle.readDailybonus(words);
		ep.init();
		int length = words.Length;
		Generalfunction.instance.InitPosition(length, R);
		KeyParent.keynum = length;
		for (int i = 0; i < length; i++)
		{
			KeyParent kbtn = vkarry.Getkbtn();
			Vector2 slot = Generalfunction.instance.position[i];
			if (ShareClass.Theme == ThemeType.normal)
			{
				kbtn.rectposition = slot;
			}
			else
			{
				// Themed keys start at zero scale with rectposition zero; the slot goes to
				// anchoredPosition and DoinitActor.
				kbtn.rectposition = Vector2.zero;
				kbtn.transform.localScale = Vector2.zero;
				kbtn.Rect.anchoredPosition = slot;
				kbtn.DoinitActor(slot);
			}
			kbtn.tvalue = words[i].ToString();
			// Number display starts off; initkeySyNum later applies the real purchase state
			// through keybuySet.
			kbtn.keyNumSet(false);
			keylist.Add(kbtn);
		}
	}

	private IEnumerator showScale(List<KeyParent> keylist)
	{
		// Without the huaciyd key, keys appear at once. With it, all keys shrink to zero and then
		// pop in one by one every 0.05 s, to 1.2 and back to 1.
		if (!PlayerPrefs.HasKey("huaciyd"))
		{
			for (int j = 0; j < keylist.Count; j++)
			{
				keylist[j].transform.localScale = Vector2.one;
			}
		}
		else
		{
			for (int i = 0; i < keylist.Count; i++)
			{
				keylist[i].transform.localScale = Vector2.zero;
			}
			for (int k = 0; k < keylist.Count; k++)
			{
				yield return new WaitForSeconds(0.05f);
				// Each iteration captures its own t, so every OnComplete callback settles its own
				// key.
				Transform t = keylist[k].transform;
				t.DOScale(1.2f, 0.2f).OnComplete(delegate
				{
					t.DOScale(1f, 0.1f);
				});
			}
		}
	}

	protected void GameReay()
	{
		HintshakeP.clear();
		sucflag = false;
		AD.ad.cache();
		initvf();
	}

	private void initvf()
	{
		// The found count and found words are cleared before the saved progress is replayed, so
		// nothing is counted twice.
		vfnum = 0;
		vstrF.Clear();
		if (ShareClass.Theme != ThemeType.normal && useLetterScaleShowAni)
		{
			StartCoroutine(showScale(keylist));
		}
		if (PlayerPrefs.HasKey(ShareClass.DAILYFINISHW))
		{
			string savedProgress = PlayerPrefs.GetString(ShareClass.DAILYFINISHW);
			finishw(savedProgress);
		}
		// The hint position starts at (0, 0) on every load.
		hintPosition = new point(0, 0);
	}

	protected override void success(bool skip = false)
	{
		// skip bypasses the ad and jianc coroutines, but the win is still counted and the puzzle
		// index still advances.
		if (!skip)
		{
			StartCoroutine(AD.ad.guangao());
			StartCoroutine(jianc());
		}
		DailyControl.getxingnum++;
		PlayerPrefs.DeleteKey(ShareClass.EWKEY);
		puzzleIndex++;
		PlayerPrefs.SetInt(ShareClass.DAILYDATELEVEL, puzzleIndex);
	}

	protected override void ADfinish()
	{
		dailyfinish.Open();
	}

	public override void jiluJINdu()
	{
		// Saved format: found words joined by commas, then ';', then one entry per word followed
		// by a comma. The entry is empty for a found word; otherwise it is the word with unfilled
		// cells as '0'. Example: CAT found and DOG with only D filled gives "CAT;,D00,".
		string text = string.Empty;
		if (sucflag)
		{
			// Once the level is solved, the saved progress is deleted instead of written.
			PlayerPrefs.DeleteKey(ShareClass.DAILYFINISHW);
			return;
		}
		if (vstrF.Count > 0)
		{
			text = string.Join(",", vstrF.ToArray());
		}
		text += ";";
		if (valuearr == null)
		{
			return;
		}
		for (int i = 0; i < valuearr.Length; i++)
		{
			if (vstrF.Contains(vstr[i]))
			{
				text += ",";
			}
			else
			{
				char[] letters = vstr[i].ToCharArray();
				for (int j = 0; j < valuearr[i].Length; j++)
				{
					if (valuearr[i][j].Vtype == ValueParent.type.table)
					{
						letters[j] = '0';
					}
				}
				text = text + new string(letters) + ",";
			}
		}
		PlayerPrefs.SetString(ShareClass.DAILYFINISHW, text);
	}

	protected override void hintreport(int i, int j, int length)
	{
		// Counts hints across daily games; the arguments are ignored here.
		int hintCount = PlayerPrefs.GetInt(ShareClass.DAILYHINT);
		PlayerPrefs.SetInt(ShareClass.DAILYHINT, hintCount + 1);
	}

	public override void nextbtn()
	{
		// Here this only validates the words: each word that is empty or that testcanf rejects
		// logs an error event with guan + 1.
		for (int i = 0; i < vstr.Length; i++)
		{
			if (!testcanf(vstr[i]) || vstr[i] == string.Empty)
			{
				testEvent.Gaevent(string.Format("error:{0}", guan + 1));
			}
		}
	}

	private IEnumerator KthemesScaleToZero(int i)
	{
		// Waits one frame, then swells the key to 1.05 over 0.2 s and shrinks it to 0.01 over 0.1
		// s. All keys start together with the same timings, so only the one at the last index
		// calls success, after a further 0.5 s.
		yield return null;
		KthemesArray[i].lizibof();
		KthemesArray[i].transform.DOScale(1.05f, 0.2f).OnComplete(delegate
		{
			KthemesArray[i].transform.DOScale(0.01f, 0.1f).OnComplete(delegate
			{
				if (i == KthemesArray.Length - 1)
				{
					Sequence sequence = DOTween.Sequence();
					sequence.AppendInterval(0.5f);
					sequence.OnComplete(delegate
					{
						success();
					});
				}
			});
		});
	}

	protected override void BeforSuccess()
	{
		if (ShareClass.Theme == ThemeType.normal)
		{
			success();
			return;
		}
		// Assumes every key in keylist is a Kthemes; the cast throws otherwise.
		KthemesArray = new Kthemes[keylist.Count];
		for (int i = 0; i < keylist.Count; i++)
		{
			KthemesArray[i] = (Kthemes)keylist[i];
		}
		for (int j = 0; j < KthemesArray.Length; j++)
		{
			StartCoroutine(KthemesScaleToZero(j));
		}
	}

	protected override void initkeySyNum()
	{
		bool keyBought = true;
		// A purchase holds only for the level it was bought on. For example, keys bought on guan
		// 234 are reset when the next puzzle loads guan 334.
		if (!PlayerPrefs.HasKey("buykeynumdaily4_8") || PlayerPrefs.GetInt("buykeynumdaily4_8") != guan)
		{
			keyBought = false;
			PlayerPrefs.DeleteKey("buykeynumdaily4_8");
		}
		base.initkeySyNum();
		keybuySet(keyBought);
	}

	public void keybuySet(bool flag, bool btnflag = false)
	{
		KeyParent.buykey = flag;
		for (int i = 0; i < keylist.Count; i++)
		{
			keylist[i].keyNumSet(flag, btnflag);
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so the buy-key control stays active only
		// while buykeyyd4_6 is stored as -1, letterfrequency5_2 is not 0 and isUseLfAndLH52Vs43 is
		// set.
		if (PlayerPrefs.GetInt("buykeyyd4_6") != -1 || (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0) || !ShareClass.isUseLfAndLH52Vs43)
		{
			flag = true;
		}
		buykeySet(flag);
		buykeyobj.GetComponent<Button>().interactable = !flag;
	}

	public override void buykeybtn()
	{
		PlaySound.Psound.playsound(0);
		// The button is disabled before the purchase flow starts; only keybuySet makes it
		// interactable again.
		buykeyobj.GetComponent<Button>().interactable = false;
		base.buykeybtn();
	}

	protected override void buykeySuccess()
	{
		// Stores the current level so that initkeySyNum recognises the purchase for this level
		// only.
		PlayerPrefs.SetInt("buykeynumdaily4_8", guan);
	}

	protected override void afterbuyKey()
	{
		keybuySet(true, true);
	}

	private void buykeySet(bool flag)
	{
		if (ShareClass.Theme == ThemeType.normal)
		{
			// Normal theme dims the buy panel to 0.4 when flag is true; themed modes show the
			// cover object instead.
			buykeyCanv.alpha = ((!flag) ? 1f : 0.4f);
		}
		else
		{
			zheimobj.SetActive(flag);
		}
		if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") != 0)
		{
			LetterFrequencyCoinText.text = PlayerPrefs.GetInt("letterfrequency5_2").ToString();
		}
	}
}
