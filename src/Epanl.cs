/*
 * Runs a bonus-word popup. When the level is the one stored under ShareClass.FINISHNUM, or a daily
 * game is running, init loads the level's extra words from ReadPuzzle.moreW and restores the words
 * already found from PlayerPrefs. containtype checks each candidate word. A new match is shown in
 * the grid and saved straight away. Grid entries come from a pool: addT takes from yubei before it
 * instantiates, and clear returns every shown entry to yubei. OnEnable sets the layout and the
 * bonus progress area from BonusRewardManager. CollectBounsReward starts a chain of tweens held in
 * t to t5, and OnDisable forces that chain to its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;
using Language;

public class Epanl : tanchuang
{
    public Transform valuePanl;
    public Transform Gridtran;
    public Transform Etextp;
    public Text Ewordnum;
    public static int Ewnum;
    public GameObject ebtn;
    public Transform dijbtn;
    public RectTransform rect;
    public RectTransform title;
    public RectTransform title1;
    public GameObject jinDuObj;
    public Transform coinPos;
    public Button collectBounsBtn;
    public Text cointextJindu;
    public Text cointextButton;
    public Image jinduBar;
    public GameObject spelizi, tasklizi, ADlizi;
    public Text BounsjinduText;

    /// <summary>
    /// dangq holds the entries now shown in the grid, and yubei holds hidden entries waiting to be
    /// reused. An entry is in exactly one of the two lists.
    /// </summary>
    private List<Etextps> dangq = new List<Etextps>();
    private List<Etextps> yubei = new List<Etextps>();
    /// <summary>
    /// Ew is the level's full bonus-word list. EwF is the part of it found so far, kept in the
    /// order found and persisted joined with commas.
    /// </summary>
    private List<string> Ew = new List<string>();
    private List<string> EwF = new List<string>();
    private string ystr;
    Tween t, t2, t3, t4, t5;
    public bool isCollectCoins = false;
    // Use this for initialization
    void Start()
    {
        clearflag = false;
    }
    public void init()
    {
        float Canw = GameMatch.canvasSize.x;

        // The canvas width is capped at 1080, so widths below scale down only on narrower
        // canvases.
        if (Canw > 1080) Canw = 1080;
        Ewnum = 0;
        Etextps.total = 0;
        // On any other level, the found lists are emptied, the entry button is hidden and init
        // returns before the layout code below runs.
        if (ShareClass.guan != PlayerPrefs.GetInt(ShareClass.FINISHNUM) && !ShareClass.isDayGame)
        {
            Ew.Clear();
            EwF.Clear();
            ebtn.SetActive(false);
            return;
        }
        else
        {
            ebtn.SetActive(true);
        }


        if (ReadPuzzle.moreW != null)
        {


            EwF.Clear();
            // Ew is rebuilt only when moreW is set. The saved found words are then replayed
            // through addT, so the grid and the counter match what was saved.
            Ew = new List<string>(ReadPuzzle.moreW.Split(';'));
            if (PlayerPrefs.HasKey(ShareClass.EWKEY))
            {

                string saved = PlayerPrefs.GetString(ShareClass.EWKEY);

                EwF = new List<string>(saved.Split(','));
                // Ewnum is static, so it keeps the found count of the last panel that was
                // initialised.
                Ewnum = EwF.Count;
                foreach (string w in EwF)
                {
                    addT(w);
                }

            }
        }

        cointextJindu.text = BonusRewardManager.GetCurrentBonusReward().ToString();
        cointextButton.text = BonusRewardManager.EnableRewordCoinNum().ToString();
        Gridtran.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        if (ShareClass.Theme != ThemeType.normal)
        {
            float y = 310;
            // A positive "hsales" value moves the panel to a smaller y: 310 becomes 220 here, and
            // 330 becomes 240 in the normal theme.
            if (PlayerPrefs.GetInt("hsales") > 0) y = 220;
            valuePanl.GetComponent<RectTransform>().anchoredPosition = new Vector2(90, y);
            // The width scales with the canvas: 1080 - 144 = 936 at full width, and 720 - 96 = 624
            // on a 720-wide canvas.
            rect.sizeDelta = new Vector2(Canw - 144 * Canw / 1080, 337);

        }
        else
        {
            float y = 330;
            if (PlayerPrefs.GetInt("hsales") > 0) y = 240;
            valuePanl.GetComponent<RectTransform>().anchoredPosition = new Vector2(114, y);
            rect.sizeDelta = new Vector2(Canw - 130 * Canw / 1080, 337);

        }

        // The title and grid offsets depend on the theme and on whether languageNow is 0. Each
        // block runs only when the referenced transforms are assigned.
        if (ShareClass.Theme != ThemeType.normal && rect != null && ShareClass.languageNow != 0 && title1 != null && title != null)
        {
            title.anchoredPosition = new Vector2(0, -75);
            title1.anchoredPosition = new Vector2(0, -340);
            rect.anchoredPosition = new Vector2(0, -150);
        }
        if (ShareClass.Theme == ThemeType.normal && rect != null && ShareClass.languageNow != 0 && title1 != null && title != null)
        {
        
            rect.anchoredPosition = new Vector2(0, -100);
            title1.anchoredPosition = new Vector2(0, -280);
            title.anchoredPosition = new Vector2(0, -42);
        }
        if (ShareClass.Theme == ThemeType.normal && rect != null && ShareClass.languageNow == 0)
        {
            rect.anchoredPosition = new Vector2(0, -10);
        }
        
        // The cell width is a third of the rect width minus 48. For example, (936 - 48) / 3 = 296.
        Gridtran.GetComponent<GridLayoutGroup>().cellSize = new Vector2((rect.sizeDelta.x - 48) / 3, 60);








    }
    /// <summary>
    /// Returns 0 when str is not a bonus word, 1 when it is newly found and 2 when it was found
    /// earlier. Only case 1 changes state: the word is displayed, appended to EwF, counted in Ewnum
    /// and saved at once, so a restart restores it in init.
    /// </summary>
    public int containtype(string str)
    {
        int type = 0;

        if (Ew.Contains(str))
        {
            type = 1;
            if (EwF.Contains(str))
            {
                type = 2;

            }
        }
        if (type == 1)
        {
            // ystr keeps the last new word so that yanchiset can add it again later.
            ystr = str;
            int wl = str.Length;

            float Timeyanchi = 0.3f + 0.1f * wl;
            addT(str);
            EwF.Add(str);

            Ewnum++;
            // The words are joined with commas to match the Split(',') in init.
            string sj = string.Join(",", EwF.ToArray());

            PlayerPrefs.SetString(ShareClass.EWKEY, sj);


        }



        return type;

    }
    void yanchiset()
    {
        addT(ystr);
    }


    /// <summary>
    /// A true argument opens the panel and false closes it. The call is ignored while more than one
    /// touch is down.
    /// </summary>
    public void dianji(bool btn)
    {
        if (Input.touchCount > 1) return;
        PlaySound.Psound.playsound(0);
        // DOComplete jumps any scale tween still running to its end, so a quick open after a close
        // does not play against the earlier animation.
        valuePanl.DOComplete();

        if (btn)
        {


            base.gameObject.SetActive(true);


            valuePanl.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);


            // While the panel is open, dijbtn is moved under this panel. Closing puts it back
            // under ebtn.
            dijbtn.SetParent(transform);
            StasticsReporter.reportGamebtn("BonusWord");
        }
        else
        {
            if (ebtn != null) dijbtn.SetParent(ebtn.transform);
            // The object is deactivated only when the shrink finishes, so the close animation
            // stays visible.
            valuePanl.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
            {
                base.gameObject.SetActive(false);
            });



        }
        // Epanlf records the requested state at once, before any tween ends.
        ShareClass.Epanlf = btn;



    }
    /// <summary>
    /// A pooled entry is reused first, and a new one is instantiated only when yubei is empty. The
    /// counter shows the number of entries in dangq.
    /// </summary>
    private void addT(string str)
    {

        Etextps ep;
        if (yubei.Count > 0)
        {
            ep = yubei[0];
            yubei.RemoveAt(0);
            ep.gameObject.SetActive(true);
        }
        else
        {
            ep = Creat();
        }

        ep.setValue(str);
        dangq.Add(ep);
        Ewordnum.text = dangq.Count.ToString();
    }
    private Etextps Creat()
    {


        Transform t = Instantiate(Etextp);
        t.SetParent(Gridtran);
        // SetParent keeps world scale by default, so the local scale is reset to one to give the
        // entry the grid's scale.
        t.localScale = Vector2.one;

        return t.GetComponent<Etextps>();
    }
    /// <summary>
    /// Hides every shown entry and returns it to the pool for later addT calls. The saved found
    /// list is deleted only when Etextps.total is positive.
    /// </summary>
    public void clear()
    {

        foreach (Etextps t in dangq)
        {
            t.gameObject.SetActive(false);
            yubei.Add(t);
        }
        dangq.Clear();
        Ewordnum.text = null;
        if (Etextps.total > 0)
        {
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }

    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;

        // The spelizi, tasklizi and ADlizi objects are hidden while this panel is enabled, and
        // OnDisable activates them again.
        if (spelizi != null)
        {
            if (spelizi.activeSelf) spelizi.SetActive(false);
        }
        if (tasklizi != null)
        {
            if (tasklizi.activeSelf) tasklizi.SetActive(false);
        }
        if (ADlizi != null)
        {
            if (ADlizi.activeSelf) ADlizi.SetActive(false);
        }

        // This repeats the init layout, so the size and position are refreshed each time the panel
        // is shown.
        float Canw = GameMatch.canvasSize.x;

        if (Canw > 1080) Canw = 1080;

        if (ShareClass.Theme != ThemeType.normal)
        {
            float y = 310;
            if (PlayerPrefs.GetInt("hsales") > 0) y = 220;
            valuePanl.GetComponent<RectTransform>().anchoredPosition = new Vector2(90, y);
            rect.sizeDelta = new Vector2(Canw - 144 * Canw / 1080, 337);

        }
        else
        {
            float y = 330;
            if (PlayerPrefs.GetInt("hsales") > 0) y = 240;
            valuePanl.GetComponent<RectTransform>().anchoredPosition = new Vector2(114, y);
            rect.sizeDelta = new Vector2(Canw - 130 * Canw / 1080, 337);

        }


        if (ShareClass.languageNow != 0 && jinDuObj != null && collectBounsBtn.gameObject != null)
        {

            CanvasGroup buttonCanvasGroup = collectBounsBtn.GetComponent<CanvasGroup>();
            CanvasGroup jinduCanvasGroup = jinDuObj.GetComponent<CanvasGroup>();
            // Both groups are reset to full alpha because the collect animation may have left them
            // faded.
            buttonCanvasGroup.alpha = 1;
            jinduCanvasGroup.alpha = 1;
            isCollectCoins = false;
            // Before the last stage, the bar shows currentjindu / currentGoal and the button is
            // hidden. For example, 3 of 10 gives a fill of 0.3 and the text "3/10". At the last
            // stage, the collect button replaces the bar.
            isCollectCoins = BonusRewardManager.isLastStage();
            if (!isCollectCoins)
            {
                cointextJindu.text = BonusRewardManager.GetCurrentBonusReward().ToString();
                cointextButton.text = BonusRewardManager.GetCurrentBonusReward().ToString();
                jinDuObj.SetActive(true);
                jinduBar.fillAmount = (float)BonusRewardManager.currentjindu / (float)BonusRewardManager.currentGoal;
                BounsjinduText.text = BonusRewardManager.currentjindu.ToString() + "/" + BonusRewardManager.currentGoal.ToString();
                collectBounsBtn.gameObject.SetActive(false);
            }
            else
            {
                cointextJindu.text = BonusRewardManager.EnableRewordCoinNum().ToString();
                cointextButton.text = BonusRewardManager.EnableRewordCoinNum().ToString();
                collectBounsBtn.interactable = true;
                collectBounsBtn.gameObject.SetActive(true);
                jinDuObj.SetActive(false);
            }
        }
        else
        {
            // When languageNow is 0, neither the bar nor the button is shown.
            jinDuObj.SetActive(false);
            collectBounsBtn.gameObject.SetActive(false);
        }
        
        
    }

    /// <summary>
    /// While the panel is enabled, ADlizi is kept hidden even if something else activates it.
    /// </summary>
    private void Update()
    {
        if (ADlizi != null && ADlizi.activeSelf)
        {

            ADlizi.SetActive(false);
        }

    }
    private void OnDisable()
    {
        base.OnDisable();
        // Completing t fires its OnComplete, which creates t2. Completing t2 then creates t3, and
        // so on, so calling Complete in this order finishes the whole collect chain at once.
        StopAllCoroutines();
        t.Complete();
        t2.Complete();
        t3.Complete();
        t4.Complete();
        t5.Complete();
        if (spelizi != null)
        {
            if (!spelizi.activeSelf) spelizi.SetActive(true);
        }
        if (tasklizi != null)
        {
            if (!tasklizi.activeSelf) tasklizi.SetActive(true);
        }
        if (ADlizi != null)
        {
            if (!ADlizi.activeSelf) ADlizi.SetActive(true);
        }


    }
    /// <summary>
    /// Runs scjinbi.single.AddFast and the base behaviour, then closes the panel with the shrink
    /// animation.
    /// </summary>
    public override void tyback()
    {

        scjinbi.single.AddFast();
        base.tyback();

        dianji(false);
    }
    /// <summary>
    /// Returns the first word in Ew not yet in EwF, or an empty string once all are found.
    /// </summary>
    public string BounsTest()
    {
        for (int i = 0; i < Ew.Count; i++)
        {
            if (!EwF.Contains(Ew[i]))
            {
                return Ew[i];
            }
        }
        return string.Empty;
    }

    public void CollectBounsReward()
    {
        int coins = BonusRewardManager.EnableRewordCoinNum();
        scjinbi.single.addcoin(coins, coinPos, 0, false);
        // The button is disabled straight away so the reward cannot be collected twice while the
        // animation runs.
        collectBounsBtn.interactable = false;

        // The stage advances before the animation, so the coroutine reads the values of the new
        // stage.
        BonusRewardManager.AddReachedBonusStage();
        StartCoroutine(OnCollectBounsReward());
    }

    /// <summary>
    /// After 0.8 s, the button fades out over 1 s. The progress group then fades in from an empty
    /// bar over 1 s, and the bar fills to the new rate over 2 s while changeJindu counts the label.
    /// The rate is 1 at the last stage or when currentjindu equals currentGoal. In that case the
    /// bar fades out after 0.5 s and the collect button returns, interactable.
    /// </summary>
    IEnumerator OnCollectBounsReward()
    {
        yield return new WaitForSeconds(0.8f);
        CanvasGroup buttonCanvasGroup = collectBounsBtn.GetComponent<CanvasGroup>();
        t = DOTween.To(() => { return buttonCanvasGroup.alpha; }, x => buttonCanvasGroup.alpha = x, 0, 1).OnComplete(() =>
        {
            CanvasGroup jinduObjCanvasGroup = jinDuObj.GetComponent<CanvasGroup>();
            cointextJindu.text = BonusRewardManager.EnableRewordCoinNum().ToString();
            jinduBar.fillAmount = 0;
            jinduObjCanvasGroup.alpha = 0;
            jinDuObj.SetActive(true);

            float rate = 1;
            if (!BonusRewardManager.isLastStage()) rate = (float)BonusRewardManager.currentjindu / (float)BonusRewardManager.currentGoal;
            if (rate == 1)
            {
                BounsjinduText.text = BonusRewardManager.currentStageGoal.ToString() + "/" + BonusRewardManager.currentStageGoal.ToString();
            }
            else
            {
                BounsjinduText.text = "0/" + BonusRewardManager.currentStageGoal.ToString();
            }

            t2 = DOTween.To(() => { return jinduObjCanvasGroup.alpha; }, x => jinduObjCanvasGroup.alpha = x, 1, 1f).OnComplete(() =>
            {
                float bounsjinduNumRate = 1;
                int beginNum = 0;
                if (!BonusRewardManager.isLastStage()) bounsjinduNumRate = (float)BonusRewardManager.currentjindu / (float)BonusRewardManager.currentGoal;
                // isActiveAndEnabled is false when OnDisable forces this callback, so no coroutine
                // is started then.
                if (this.isActiveAndEnabled) StartCoroutine(changeJindu(bounsjinduNumRate));
                t3 = DOTween.To(() => { return jinduBar.fillAmount; }, xx => jinduBar.fillAmount = xx, bounsjinduNumRate, 2f).OnComplete(() =>
                {
                    if (bounsjinduNumRate == 1)
                    {
                        t4 = DOTween.To(() => { return jinduObjCanvasGroup.alpha; }, x => jinduObjCanvasGroup.alpha = x, 0, 1f).SetDelay(0.5f).OnComplete(() =>
                        {
                            collectBounsBtn.interactable = true;
                            cointextButton.text = BonusRewardManager.EnableRewordCoinNum().ToString();
                            t5 = DOTween.To(() => { return buttonCanvasGroup.alpha; }, x => buttonCanvasGroup.alpha = x, 1, 1);
                        });
                    }
                });
            });

        });
    }

    /// <summary>
    /// The label counts from 0 up to currentjindu, one step every 2 / count seconds, to match the 2
    /// s bar fill. For example, with 4 it shows 0 after one frame, then 1, 2, 3 and 4 at 0.5 s
    /// steps. With rate 1 the loop jumps to the goal and shows "goal/goal" after one wait. With
    /// count 0 only the one-frame branch runs, so there is no division by zero.
    /// </summary>
    IEnumerator changeJindu(float rate)
    {
        int count = 0;
        if (rate == 1)
        {
            count = BonusRewardManager.currentStageGoal;
        }
        else
        {
            count = BonusRewardManager.currentjindu;
        }
        for (int jishu = 0; jishu <= count; jishu++)
        {
            if (rate == 1)
            {
                jishu = count;
            }
            if (jishu == 0)
            {
                yield return null;
            }
            else
            {
                yield return new WaitForSeconds(2f / count);
            }
            BounsjinduText.text = jishu.ToString() + "/" + BonusRewardManager.currentStageGoal.ToString();
        }
    }
}
