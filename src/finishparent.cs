/*
 * Runs the level-complete popup. Start sets up the title, the tree sprite and the reward amount
 * through sucaction, then starts the successator coroutine, which staggers scale and fade tweens
 * for the title, tree, chapter progress, rewards and buttons. The static flags levelCflag and
 * pageFflag choose between the chapter-progress path and the retry text, and decide whether the
 * chapter gift and reward-video button appear; this class only ever clears them. nextflag stays
 * false until the chosen button tween finishes, so next, luckopen and tyback do nothing before
 * then. Subclasses can override sucaction, Hidezhuan and Pagefinish for themed layouts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

// 游戏结算UI弹窗
public class finishparent : tanchuang
{
	public GameObject tongguanlizi;
	public Image shudi;
	public Image shuguang;
	public Image Treeimage;
	public Text BonusNumtext;
	public Text suyenumText;
	public Transform suyeaddP;
	public GameObject suyeMAXText;
	public Transform BonusaddP;
	public GameObject successlizi;
	public GameObject successlizi1;
	public Transform nextbtn;
	public Transform nextbtnAndRewardbtn;
	public Button VedioBtn;
	public Text nextT;
	public static bool levelCflag;
	public static bool pageFflag;
	/// <summary>
	/// Reward amount picked by initNum from the level index. It is shown as "+n" and passed on to
	/// SuyeAddAction.
	/// </summary>
	private int suyadd;
	public Text AgainText;
	public Image titlebj;
	public Sprite[] titlebjSpr;
	public Image title;
	public GameObject luckyw;
	/// <summary>
	/// Set true only in the OnComplete of the button scale tweens in successator. It gates next,
	/// luckopen and tyback.
	/// </summary>
	private bool nextflag;
	public Text chapterText;
	public Transform chapterPanl;
	public Image jinduim;
	public Sprite[] jinduspr;
	public Sprite giftSpr;
	public GameObject jinduBar;
	public GameObject GropuAdd;
	public GameObject jinduText;
	public GameObject heziAnim;
 
	public GameObject Newcoin;
	public Text ADVideoText;
	/// <summary>
	/// Chapter reward taken from NewCelue in Pagegift. giftbox uses it for the coin text and
	/// watchDoubleBonusVideo uses it for the doubled payout.
	/// </summary>
	private int lastPageGetcoins;
	void Start()
	{
		if (PlayerPrefs.HasKey(ShareClass.EWKEY))
		{
			PlayerPrefs.DeleteKey(ShareClass.EWKEY);
		}

		// sucaction must run before the coroutine, because successator shows suyadd, which initNum
		// sets inside sucaction.
		sucaction();
		StartCoroutine(successator());
	}
 
	

	public static void Open()
	{
		tanchuang.CreatPrefabsForName("finishpanl");
	}
	public virtual void Hidezhuan(bool hide, float delay = 0, bool isImmediately = false) { }
	public virtual void sucaction()
	{
		
		AD.ad.pauseType = 0;
		// On the last level index pageFflag is cleared, so the chapter title and the reward-video
		// button branch are skipped.
		if (ShareClass.guan == ShareClass.Guannum - 1)
		{
			pageFflag = false;
		}
		initNum();
		
		Treeimage.sprite = suye.Growsprite();
		ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 100 / 255.0f);
		string titleKey = string.Format("game-finishtitle0-{0}", ShareClass.languageNow);
		nextT.text = Language.LanguageService.Instance.GetStringByKey("Next");
		// Only when both flags are set does the popup show the chapter title background and the
		// "Chapter" label instead of "Next".
		if (levelCflag && pageFflag)
		{
			titleKey = string.Format("game-finishtitle1-{0}", ShareClass.languageNow);
			titlebj.sprite = titlebjSpr[1];
			nextT.text = Language.LanguageService.Instance.GetStringByKey("Chapter");
		}
		title.sprite = MySprite.GetLanguesprite(titleKey);
		
	}
	public void luckopen()
	{
		if (!nextflag) return;
		successlizi.SetActive(false);
		successlizi1.SetActive(false);
		LuckyWheel.Open();
	}
	public void next()
	{
		if (!nextflag) return;
		PlaySound.Psound.playsound(0);
		// guan advances only while it is below the stored FINISHNUM. For example, guan 4 with
		// FINISHNUM 5 becomes 5, while guan 5 stays 5.
		if (ShareClass.guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
		{
			ShareClass.guan++;
		}

		scjinbi.single.AddFast();
		// Once guan reaches Guannum, the start scene for the current theme is loaded and the
		// method returns before backAction closes the popup.
		if (ShareClass.guan >= ShareClass.Guannum)
		{
			if (ShareClass.Theme == ThemeType.normal)
			{
				PreLoading.instance.loadScene(("Start"));
			}
			else
			{
				PreLoading.instance.loadScene(("Start2"));
			}
			return;

		}

		successlizi1.SetActive(false);
		successlizi.SetActive(false);
		backAction(transform);
	}
	/// <summary>
	/// Runs after the popup closes. Daily opens only when dailytype is at least 1, no other popup
	/// is showing and no rating prompt is pending; if dayanz returns 0, it also needs more than 3
	/// finished levels.
	/// </summary>
	protected override void callback()
	{
		ShareClass.zhepanlset(false);
		GameScene.single.sucClear();
		if (Daily.dailytype >= 1&&!tanchuang.ishaveNowPopup() && !rate.willrate)
		{
			if (chelue.dayanz() == 0)
			{
				if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) > 3)
				{
					Special.single.isSpecial();
					Daily.Open();
				}

			}
			else
			{
				Daily.Open();
			}
		}

		pageFflag = false;
		levelCflag = false;
	}
	private void initNum()
	{
		int guan = ShareClass.guan;
		// Picks the reward from the level index in steps. For example, guan 40 is at least 35 and
		// below 195, so suyadd is 4.
		if (guan < 10)
			suyadd = 2;
		else if (guan < 35)
			suyadd = 3;
		else if (guan < 195)
			suyadd = 4;
		else if (guan < 435)
			suyadd = 6;
		else if (guan < 955)
			suyadd = 8;
		else
			suyadd = 10;
	}
	/// <summary>
	/// The time returned by Pagegift only delays the luckyw tween; the next buttons use their own
	/// fixed delays.
	/// </summary>
	public IEnumerator successator()
	{
		yield return new WaitForSeconds(0.3f);
		PlaySound.Psound.playsound(3);
		titlebj.transform.DOScale(1, 0.3f).SetEase(Ease.OutElastic);
		Treeimage.transform.parent.DOScale(1, 0.3f).SetEase(Ease.OutElastic);
		float time = 0.3f;
		if (levelCflag)
		{
			suyenumText.transform.parent.DOScale(1, 0.3f).SetEase(Ease.OutElastic);
			suyenumText.text = "+" + suyadd;

			if (Epanl.Ewnum > 0 && ShareClass.languageNow == 0)
			{
				BonusNumtext.transform.parent.gameObject.SetActive(true);
				BonusNumtext.transform.parent.DOScale(1, 0.3f).SetEase(Ease.OutElastic);
				BonusNumtext.text = "+" + Etextps.total;
			}
			yield return new WaitForSeconds(0.3f);
			time = Pagegift();
		}
		else
		{
			AgainText.DOFade(1, 0.3f).SetDelay(0.3f);
		}

		bool isRewardVidoeLoadFinish = false;

		// In the editor the reward video counts as loaded, so the combined button path can be
		// tested.
		if (Application.isEditor)
		{
			isRewardVidoeLoadFinish = true;
		}
		else
		{
			isRewardVidoeLoadFinish = AD.ad.Hascash(false);
		}
		float delaytime = time;
		delaytime = 2.0f;//在实际结算界面上有播放动画，所以需要将延迟时间设置为与章节广告一致
		// The combined next-and-reward button appears after 2 s only on the chapter path with a
		// ready video and pageFflag set. Otherwise the plain next button appears after 0.2 s.
		if (levelCflag&& isRewardVidoeLoadFinish == true && pageFflag)
		{
			nextbtnAndRewardbtn.DOScale(1, 0.3f).SetEase(Ease.OutElastic).SetDelay(delaytime).OnComplete(() =>
			{
				nextflag = true;
			});
		}
		else
		{
			nextbtn.DOScale(1, 0.3f).SetEase(Ease.OutElastic).SetDelay(0.2f).OnComplete(() =>
			{
				nextflag = true;
			});
		}
		if (luckyw.activeSelf)
		{
			float s = 0.8f;
			if (ShareClass.Theme == ThemeType.normal)
			{
				s = 1;
			}
			luckyw.transform.DOScale(s, 0.3f).SetEase(Ease.OutElastic).SetDelay(time);
		}

		// When Growchange reports a new growth stage, the tree fades out over 2 s, swaps to the
		// new sprite, squashes 1.1, 0.9, 1 in 0.3 s steps, and then calls jindu.single.added.
		// Otherwise only the clear particles are shown.
		if (suye.Growchange())
		{
            if (ShareClass.Theme != ThemeType.normal)
            {
                Hidezhuan(true);
                successlizi.SetActive(true);
                successlizi1.SetActive(true);
                // Because the shuguang fade is started from OnUpdate, a new fade tween is issued
                // on every update of the shudi fade.
                shudi.DOFade(1, 0.7f).SetDelay(0.5f).OnUpdate(() =>
                {
                    shuguang.DOFade(1, 0.7f).OnComplete(() =>
                    {
                        shudi.DOFade(0, 0.7f).SetDelay(1.5f).OnUpdate(() =>
                        {
                            shuguang.DOFade(0, 0.7f);
                        });
                    });
                });
                // Restores the element hidden above once the 2.6 s glow sequence has had time to
                // play.
                Hidezhuan(false, 2.6f);
            }
			
			Treeimage.DOFade(0, 2.0f);
			yield return new WaitForSeconds(2);
			Treeimage.sprite = suye.Growsprite();
			Treeimage.DOFade(1, 0.3f).OnComplete(() =>
			{
				// When getTreeNum equals this value, the max-tree prefab is placed under the tree
				// and every add counter is hidden in favour of suyeMAXText.
				if (suye.getTreeNum() == 21785)
				{

					Transform suyeMAXtran = Resources.Load<Transform>("Prefabs" + "/" + "Finishsumax");
					Instantiate(suyeMAXtran, Treeimage.transform);
					suyenumText.gameObject.SetActive(false);
					BonusNumtext.gameObject.SetActive(false);
					suyeaddP.gameObject.SetActive(false);
					BonusNumtext.transform.parent.gameObject.SetActive(false);
					suyeaddP.transform.parent.gameObject.SetActive(false);
					suyeMAXText.SetActive(true);
				}
			});
			yield return new WaitForSeconds(0.3f);
			Treeimage.transform.DOScaleY(1.1f, 0.3f);
			yield return new WaitForSeconds(0.3f);
			Treeimage.transform.DOScaleY(0.9f, 0.3f);
			yield return new WaitForSeconds(0.3f);
			Treeimage.transform.DOScaleY(1, 0.3f);
			yield return new WaitForSeconds(0.3f);
			jindu.single.added();
		}
		else
		{
			tongguanlizi.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Builds the reward timeline by passing time by reference through SuyeAddAction, addBonuscoin
	/// and giftbox. For example, with the non-normal theme, pageFflag set and suyadd 3, time goes
	/// 0.5, then 1.2, then 1.2 + 0.5 + 0.3 = 2.0 before the fill tween starts.
	/// </summary>
	private float Pagegift()
	{
		float time = 0;
		// With pageFflag set, the previous pack is read, meaning the chapter just completed.
		int[] chapterProgress = ReadChapter.packProgress(!pageFflag ? ShareClass.Pack : ShareClass.Pack - 1);
		string chapterstr = Language.LanguageService.Instance.GetStringByKey("Chapter");
		// Shows progress before this level, then the fill tween raises it by one slot. With
		// chapterProgress = {3, 10}, the text reads 2/10 and the fill goes from 0.2 to 0.3.
		chapterText.text = string.Format("{0} {1}/{2}", chapterstr, chapterProgress[0] - 1, chapterProgress[1]);
		// chapterProgress[1] is the chapter's level count; zero gives an infinite step width.
		float every = 1.0f / chapterProgress[1];
		jinduim.fillAmount = every * (chapterProgress[0] - 1);
		chapterPanl.DOScale(1, 0.3f);

		time = 0.5f;
		if (ShareClass.Theme != ThemeType.normal && pageFflag)
		{
			Pagefinish(0.3f);
			time = 1.2f;
		}
		SuyeAddAction(ref time);
		if (ShareClass.languageNow == 0)
			addBonuscoin(ref time);
        // Fills from the previous slot up to chapterProgress[0] × every over 0.4 s. The bar shows
        // jinduspr[1] while the fill runs, then jinduspr[0] and the final count text once it ends.
        DOTween.To(() => jinduim.fillAmount, (x) =>
        {
            jinduim.fillAmount = x;
        }, (chapterProgress[0] * every), 0.4f)
			.SetDelay(time)
			.OnComplete(() =>
			{
                if (jinduim != null)
                {
                    jinduim.sprite = jinduspr[0];

                }
                chapterText.text = string.Format("{0} {1}/{2}", chapterstr, chapterProgress[0], chapterProgress[1]);
			}).OnStart(() =>
			{
                if (jinduim != null)
                {                    
                    jinduim.sprite = jinduspr[1];
                }
			});
		time = time + 0.8f;
		// True only when this level fills the last slot of the chapter, which triggers the opened
		// gift and the coin payout.
		bool finishflag = chapterProgress[0] == chapterProgress[1];
		lastPageGetcoins = NewCelue.single.GetPackageReward();
		giftbox(finishflag, ref time);

		if (finishflag)
		{
			if (ShareClass.Theme == ThemeType.normal)
			{
				Transform box = chapterPanl.transform.Find("box");
				Transform cointran = box.Find("coin");
				// Coins fly from the box coin after the gift animation. The non-normal theme waits
				// an extra 1.3 s to match its longer box sequence.
				scjinbi.single.addcoin(lastPageGetcoins, cointran, time + 0.7f, false);
			}
			else
			{
				Transform cointran = Newcoin.transform;
				scjinbi.single.addcoin(lastPageGetcoins, cointran, time + 1.3f + 0.7f, false);
			}
			
			time += 1.3f;
		}
		else
		{
			time += 0.5f;
		}
		return time;
	}
	/// <summary>
	/// Bounces the box through Y scales 0.5, 0.43, 0.47. On chapter completion it adds the opening
	/// animation, which depends on the theme. The whole sequence starts 0.2 s before time, and time
	/// then moves on by 2.1 s or 0.6 s.
	/// </summary>
	private void giftbox(bool chapterFinished, ref float time)
	{
		Transform box = chapterPanl.transform.Find("box");

		Sequence spquence = DOTween.Sequence();
		spquence.Append(box.DOScaleY(0.5f, 0.2f));
		spquence.Append(box.DOScaleY(0.43f, 0.2f));
		spquence.Append(box.DOScaleY(0.47f, 0.2f));
		if (chapterFinished)
		{
			if (ShareClass.Theme != ThemeType.normal)
			{
				CanvasGroup jbc = jinduBar.GetComponent<CanvasGroup>();
				CanvasGroup gac = GropuAdd.GetComponent<CanvasGroup>();
				Tween tweenJinduBar = DOTween.To(() => jbc.alpha, (x) =>
				{
					jbc.alpha = x;
				}, 0, 1).OnUpdate(()=> {
					DOTween.To(() => gac.alpha, (x) =>
					{
						gac.alpha = x;
					}, 0, 1).OnUpdate(()=> {
                    });
                });
                   // Append returns the sequence itself, so this OnComplete fires after the whole
                   // sequence, including the bar fade, has ended.
                   spquence.Append(tweenJinduBar).OnComplete(() =>
					        {
						        box.gameObject.SetActive(false);
						        heziAnim.SetActive(true);
						        Transform cointran = Newcoin.transform;
						        Text cointext = cointran.Find("Text").GetComponent<Text>();
						        cointext.text = string.Format("+{0}", lastPageGetcoins);
						        cointran.gameObject.SetActive(true);
						        float peY = cointran.GetComponent<RectTransform>().anchoredPosition.y;
						        float peX = cointran.GetComponent<RectTransform>().anchoredPosition.x;
						        CanvasGroup cointranAlpha = cointran.GetComponent<CanvasGroup>();
						        DOTween.To(() => cointranAlpha.alpha, (x) =>
						        {
							        cointranAlpha.alpha = x;
						        }, 1, 1).SetDelay(2).OnUpdate(() =>
						        {
							        // The coin rises up to 30 units above its captured start
							        // position as its alpha climbs to 1.
							        cointran.GetComponent<RectTransform>().anchoredPosition = new Vector2(peX, peY + 30 * cointranAlpha.alpha);
						        });
					        });
			}
			else
			{
				spquence.Append(box.DOScaleY(0.4f, 0.4f).OnComplete(() =>
				{
					box.GetComponent<Image>().sprite = giftSpr;
				})
				);
				spquence.Append(box.DOScaleY(0.6f, 0.3f));
				spquence.Append(box.DOScaleY(0.47f, 0.3f).OnComplete(() =>
				{
					Transform cointran = chapterPanl.transform.Find("coin");
					cointran.gameObject.SetActive(true);
					float peY = cointran.GetComponent<RectTransform>().anchoredPosition.y;
					float peX = cointran.GetComponent<RectTransform>().anchoredPosition.x;
					CanvasGroup cointranAlpha = cointran.GetComponent<CanvasGroup>();
					DOTween.To(() => cointranAlpha.alpha, (x) =>
					{
						cointranAlpha.alpha = x;
					}, 1, 1).OnUpdate(() =>
					{
						cointran.GetComponent<RectTransform>().anchoredPosition = new Vector2(peX, peY + 20 * cointranAlpha.alpha);
					});
					Text cointext = cointran.Find("Text").GetComponent<Text>();
					cointext.text = string.Format("+ {0}", lastPageGetcoins);
				}));
			}
		}

		// The delay is applied to the sequence as a whole, after all its steps have been appended.
		spquence.SetDelay(time - 0.2f);
		if (chapterFinished)
		{
			time = time + 2.1f;
		}
		else
		{
			time = time + 0.6f;
		}
	}
	/// <summary>
	/// The jindu add starts 0.5 s later, and time then advances by 0.5 s plus 0.1 s per unit. For
	/// example, suyadd 4 adds 0.9 s.
	/// </summary>
	private void SuyeAddAction(ref float time)
	{

		jindu.single.add(suyadd, time + 0.5f);
		suyeM.single.addsuye(suyadd, suyeaddP, 0);
		time = time + 0.5f + suyadd * 0.1f;
	}
	/// <summary>
	/// Adds the bonus only when Epanl.Ewnum is positive. With pageFflag set the coins are added
	/// with no flight target; otherwise they fly to BonusaddP after time. A total of 20 advances
	/// time by 2.5 s.
	/// </summary>
	private void addBonuscoin(ref float time)
	{
		if (Epanl.Ewnum > 0)
		{
			int total = Etextps.total;
			if (pageFflag)
			{
				scjinbi.single.addcoin(total);
			}
			else
			{
				scjinbi.single.addcoin(total, BonusaddP, time, false);
			}
			time = total * 0.1f + 0.5f + time;

		}
	}
	protected virtual void Pagefinish(float time) { }
	/// <summary>
	/// A stored test-user value of 1 makes the test type pick the label. Otherwise, less than one
	/// day since the stored date gives "ADVideo" and a day or more gives "Video".
	/// </summary>
	void OnEnable()
	{
		tanchuang.nowPopup = this;
		bool isvediotype = false;
		if (PlayerPrefs.GetInt("is5_5jiliicontestuser") == 1) {
			if (PlayerPrefs.GetInt("is5_5jiliicontesttype") == 0)
			{
				isvediotype = false;
			}
			else
			{
				isvediotype = true;
			}
		}
		else {
			//convert time
			DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("anzhuandate"));
			DateTime newDate = System.DateTime.Now;
			TimeSpan ts = newDate - oldDate;
			if (ts.TotalDays >= 1){
				isvediotype = false;
			}
            else
            {
				isvediotype = true;
            }
		}

		if (isvediotype)
		{
			ADVideoText.text = Language.LanguageService.Instance.GetStringByKey("ADVideo");
		}
		else
		{
			ADVideoText.text = Language.LanguageService.Instance.GetStringByKey("Video");
		}
	}
	/// <summary>
	/// The back action first runs the base behaviour, then advances the same way as the next button
	/// once nextflag allows it.
	/// </summary>
	public override void tyback()
	{
		base.tyback();
		if (nextflag)
		{
			next();
		}
	}
	/// <summary>
	/// In the editor the doubled coins are granted at once. On device this happens only when a
	/// video is cached: the bonus flag, amount and coin target are stored in ShareClass and then
	/// jili is called. Without a cached video nothing happens.
	/// </summary>
	public void watchDoubleBonusVideo()
	{
		if (Application.isEditor)
		{
			scjinbi.single.AddFast();
			ShareClass.scjbSetposition(true);
			VedioBtn.interactable = false;
			ShareClass.DoubleBonusCoins = lastPageGetcoins;
			Transform getTransform;
			if (ShareClass.Theme != ThemeType.normal)
			{
				getTransform = Newcoin.transform;
			}
			else
			{
				Transform box = chapterPanl.transform.Find("box");
				getTransform = box.Find("coin");
			}
			scjinbi.single.addcoin(lastPageGetcoins, getTransform, 0, false);
		}
		else
		{
			if (AD.ad.Hascash(false))
			{
				scjinbi.single.AddFast();
				ShareClass.scjbSetposition(true);
				ShareClass.isDoubleBonus = true;
				ShareClass.DoubleBonusCoins = lastPageGetcoins;
				Transform getTransform;
				if (ShareClass.Theme != ThemeType.normal)
				{
					getTransform = Newcoin.transform;
				}
				else
				{
					Transform box = chapterPanl.transform.Find("box");
					getTransform = box.Find("coin");
				}

				ShareClass.coinTrans = getTransform;
				VedioBtn.interactable = false;
				StasticsReporter.reportVideo(0);
				AD.ad.jili();
			}
		}
	}
}
