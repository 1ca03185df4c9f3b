/*
 * Lets the player pick a language from a scrollable list whose rows are the kuang frames and
 * langIm buttons, indexed by language number. Start marks the current language and scrolls Grid so
 * its row shows. slect slides a separate MoveKuang frame from the old row to the new one, then
 * fills a check mark chosen by theme. The pick stays in type and is written to PlayerPrefs,
 * ShareClass.languageNow and ReadPuzzle only when guan closes the popup; guanDirectly and the back
 * action close without saving. Outside the normal theme, FixedUpdate toggles edge shadows from
 * Grid's offset.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Changelange : tanchuang
{
    public GameObject[] kuang;
    public Image[] langIm;
    public Sprite[] btnspr;
    /// <summary>
    /// Starts as ShareClass.languageNow; slect changes it before the move animation ends, so a
    /// second tap starts from the new row.
    /// </summary>
    int type;//目标值
    public RectTransform Grid;
    public ScrollRect scrRect;
    public GameObject MoveKuang;
    /// <summary>
    /// tw is the frame-move tween and tee the check-mark fill tween; slect kills both before
    /// starting new ones.
    /// </summary>
    Tween tw;
    Tween tee;
    public GameObject yinying;
    public GameObject yinyingTop;
    public Image Gou;
    public Image newGou;
    public GameObject Gouyuan;
    void Start()
    {
        type = ShareClass.languageNow;
        kuang[type].SetActive(true);
        // btnspr[1] is the selected button sprite and btnspr[0] the unselected one, as slect swaps
        // them.
        langIm[type].sprite = btnspr[1];

        //初始化List的位置


        if (ShareClass.Theme == ThemeType.normal)
        {
            // In the normal theme each index has a fixed Grid offset, and indices 0 and 1 keep the
            // prefab position. Example: type 5 scrolls to y 620.
            if (type == 2)
            {
                Grid.anchoredPosition = new Vector2(0, 60);
            }
            else if (type == 3)
            {
                Grid.anchoredPosition = new Vector2(0, 260);
            }
            else if (type == 4)
            {
                Grid.anchoredPosition = new Vector2(0, 460);
            }
            else if (type == 5)
            {
                Grid.anchoredPosition = new Vector2(0, 620);
            }
            else if (type == 6 || type == 7)
            {
                Grid.anchoredPosition = new Vector2(0, 660);
            }
            else if (type == 8)
            {
                Grid.anchoredPosition = new Vector2(0, 860);
            }
            else if (type == 9)
            {
                Grid.anchoredPosition = new Vector2(0, 990);
            }
        }
        else
        {
            // These checks are not chained, so later ones override earlier ones: type 8 first gets
            // 590, then 790.
            if (type >= 4)
            {
                Grid.anchoredPosition = new Vector2(0, 590);
            }
            if (type == 8)
            {
                Grid.anchoredPosition = new Vector2(0, 790);
            }
            if (type == 9)
            {
                Grid.anchoredPosition = new Vector2(0, 990);
            }
        }

        // Scrolling is switched on only 0.3 seconds after the start offset is applied, through
        // scrrectactive.
        Invoke("scrrectactive", 0.3f);
    }

    //open  btn
    public static void openbtn() {
        CreatPrefabsForName("changelangue", 0);
    }

    //激活滑动
    public void scrrectactive() {
        scrRect.enabled = true;
    }
    //选择语言
    public void slect(int _type)
    {
        PlaySound.Psound.playsound(0);

        // Tapping the row already selected only plays the sound.
        if (type != _type)
        {
            //杀死tween
            if (tw != null)
            {
                // Kill(false) drops the tween without running its OnComplete, so an interrupted
                // move never re-parents MoveKuang or re-enables scrolling; the new tween's
                // OnComplete does both.
                tw.Kill(false);
            }
            if (tee != null)
            {
                tee.Kill(false);
            }
            if (ShareClass.Theme == ThemeType.normal)
            {
                Gouyuan.SetActive(false);
            }
            else
            {
                // The check is hidden at once, then Grid is clamped so the target row shows:
                // indices 0 to 3 cap the offset from above, 4 to 9 raise it from below. Example:
                // picking 2 at y 500 moves Grid to 340, while at y 200 it stays.
                newGou.fillAmount = 0;

                //滑动
                if (_type == 0)
                {
                    if (Grid.anchoredPosition.y > 0)
                    {
                        Grid.anchoredPosition = new Vector2(0, 0);
                    }
                }
                else if (_type == 1)
                {
                    if (Grid.anchoredPosition.y > 180)
                    {
                        Grid.anchoredPosition = new Vector2(0, 180);
                    }
                }
                else if (_type == 2)
                {
                    if (Grid.anchoredPosition.y > 340)
                    {
                        Grid.anchoredPosition = new Vector2(0, 340);
                    }

                }
                else if (_type == 3)
                {
                    if (Grid.anchoredPosition.y > 540)
                    {
                        Grid.anchoredPosition = new Vector2(0, 540);
                    }
                }
                else if (_type == 4)
                {
                    if (Grid.anchoredPosition.y < 60)
                    {

                        Grid.anchoredPosition = new Vector2(0, 60);

                    }
                }
                else if (_type == 5)
                {

                    if (Grid.anchoredPosition.y < 240)
                    {
                        Grid.anchoredPosition = new Vector2(0, 240);
                    }
                }
                else if (_type == 6)
                {

                    if (Grid.anchoredPosition.y < 440)
                    {
                        Grid.anchoredPosition = new Vector2(0, 440);
                    }
                }
                else if (_type == 7)
                {

                    if (Grid.anchoredPosition.y < 590)
                    {
                        Grid.anchoredPosition = new Vector2(0, 590);
                    }
                }
                else if (_type == 8)
                {
                    if (Grid.anchoredPosition.y < 770)
                    {
                        Grid.anchoredPosition = new Vector2(0, 790);
                    }
                }
                else if (_type == 9)
                {
                    if (Grid.anchoredPosition.y < 950)
                    {
                        Grid.anchoredPosition = new Vector2(0, 990);
                    }
                }
            }
            // The old row's frame is hidden and MoveKuang is placed at its world position, so the
            // slide starts where the old highlight was.
            kuang[type].SetActive(false);

            MoveKuang.SetActive(true);
            langIm[type].sprite = btnspr[0];

            //设置位置
            MoveKuang.transform.position = kuang[type].transform.position;

            // Parenting under the target row's great-grandparent takes MoveKuang out of the row;
            // SetParent keeps its world position here.
            MoveKuang.transform.SetParent(kuang[_type].transform.parent.parent.parent);

            // Scrolling is frozen because the target y is read once when the tween starts; a
            // scroll during the slide would leave MoveKuang off its row.
            Grid.transform.parent.GetComponent<ScrollRect>().enabled = false;

            //开始移动
            tw = MoveKuang.transform.DOMoveY(kuang[_type].transform.position.y, 0.5f)
                .SetEase(Ease.OutCubic)
                .OnComplete(() => {
                    // When the frame arrives, the theme's check image is filled from 0 to 1 over
                    // 0.5 seconds.
                    if (ShareClass.Theme == ThemeType.normal)
                    {
                        Gouyuan.SetActive(true);
                        Gou.fillAmount = 0;
                        tee = DOTween.To(() => Gou.fillAmount, (x) => Gou.fillAmount = x, 1f, 0.5f);
                    }
                    else
                    {
                        newGou.fillAmount = 0;

                        tee = DOTween.To(() => newGou.fillAmount, (x) => newGou.fillAmount = x, 1f, 0.5f);
                    }
                    Grid.transform.parent.GetComponent<ScrollRect>().enabled = true;
                    // Parented to the target row and zeroed, MoveKuang sits on that row and
                    // scrolls with it.
                    MoveKuang.transform.SetParent(kuang[_type].transform.parent);

                    MoveKuang.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                });
            // The new row's button gets the selected sprite at once, before the slide finishes.
            langIm[_type].sprite = btnspr[1];

            type = _type;
        }
    }
    void FixedUpdate()
    {
        // 新版特有的，主题2，3，4
        if (ShareClass.Theme != ThemeType.normal)
        {
            //底部阴影
            if (Grid.anchoredPosition.y > 930)
            {
                // The bottom shadow hides once Grid passes y 930; the top one shows once it passes
                // 20.
                yinying.SetActive(false);
            }
            else
            {
                yinying.SetActive(true);
            }
            //顶部阴影
            if (Grid.anchoredPosition.y > 20)
            {
                yinyingTop.SetActive(true);
            }
            else
            {
                yinyingTop.SetActive(false);
            }
        }
    }

    //关闭
    public void guan()
    {
        PlaySound.Psound.playsound(0);

        // Saving happens only when the pick differs from the active language.
        if (type != ShareClass.languageNow)
        {
            PlayerPrefs.SetInt("language", type);
            ShareClass.languageNow = type;
            ReadPuzzle.initLanguage(type);
        }
        backAction(transform, 0);
    }
    //语言包没有进入游戏
    public void guanDirectly()
    {
        PlaySound.Psound.playsound(0);

        backAction(transform, 0);
    }

    protected override void callback()
    {
        // Turns off the shared ShareClass overlay with zhepanlset(false).
        ShareClass.zhepanlset(false);
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        // The back action runs the base handling, then closes without saving the language.
        base.tyback();
        guanDirectly();
    }
}
