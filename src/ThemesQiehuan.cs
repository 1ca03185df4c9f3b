/*
 * Theme picker popup. The static open chooses the prefab by language index, test mode and the
 * stored lbanben value. Start copies the applied theme into type, shows its frame and loads the
 * localized labels. slect slides a moving frame to the tapped entry and redraws a check mark with
 * a fill tween. The three closing handlers differ in which themes cause a scene reload and in
 * which scenes they preload.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ThemesQiehuan : tanchuang
{
    public Button closeBtn;
    public Button doneBtn;

    /// <summary>
    /// type is the pending selection and an index into kuang. It is committed to ShareClass.Theme
    /// and PlayerPrefs only by guan, Theme_guan or DoneTheme_guan.
    /// </summary>
    private int type;

    public GameObject[] kuang;

    public bool isTheme;

    public Image[] zhti;

    public Image Gou;

    public Image NewGou;
    public GameObject Gouyuan;
    public GameObject MoveKuang;

    Tween tw;
    Tween tee;
    void Start()
    {
        type = ShareClass.Theme;
        kuang[type].SetActive(true);

        string str;
        for (int i = 0; i < zhti.Length; i++)
        {
            // For example, entry 1 in language 2 loads "zhutiqiehuan-1-2".
            str = string.Format("zhutiqiehuan-{0}-{1}", i, ShareClass.languageNow);
            zhti[i].sprite = MySprite.GetLanguesprite(str);
        }
    }

    public static void open()
    {
        // Languages 8 and above always get the Between2 prefab, even in test mode.
        if (ShareClass.languageNow >= 8)
        {
            CreatPrefabsForName("ThemeQiehuanBetween2");
            return;
        }

        if (ShareClass.TestMode)
        {
            CreatPrefabsForName("ThemeQiehuan");
        }
        else
        {
            if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") >= 5.2F)
            {
                CreatPrefabsForName("ThemeQiehuanBetween2");
            }
            else
            {
                CreatPrefabsForName("ThemeQiehuan");
            }
        }
    }

    public void slect(int _type)
    {
        PlaySound.Psound.playsound(0);

        // Tapping the entry that is already selected only plays the sound.
        if (type != _type)
        {
            // Kill(false) stops the previous slide and fill without completing them, so rapid taps
            // do not stack animations or run the old OnComplete.
            if (tw != null)
            {
                tw.Kill(false);
            }
            if (tee != null)
            {
                tee.Kill(false);
            }
            // The check style follows the applied theme in ShareClass.Theme, not the pending type:
            // Gou inside Gouyuan for normal, NewGou otherwise.
            if (ShareClass.Theme == ThemeType.normal)
            {
                Gouyuan.SetActive(false);
            }
            else
            {
                NewGou.fillAmount = 0;
            }
            MoveKuang.SetActive(true);
            kuang[type].SetActive(false);
            // MoveKuang starts on the old frame and moves only vertically to the new entry's y
            // over 0.5 s. kuang[_type] itself is not activated.
            MoveKuang.transform.position = kuang[type].transform.position;
            tw = MoveKuang.transform.DOMoveY(kuang[_type].transform.position.y, 0.5f).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                if (ShareClass.Theme == ThemeType.normal)
                {
                    Gouyuan.SetActive(true);
                    Gou.fillAmount = 0;
                    tee = DOTween.To(() => Gou.fillAmount,
                                                   x => Gou.fillAmount = x,
                                                   1f,
                                                   0.5f);
                }
                else
                {
                    NewGou.fillAmount = 0;
                    tee = DOTween.To(() => NewGou.fillAmount,
                               x => NewGou.fillAmount = x,
                               1f,
                               0.5f);
                }
            });
        }

        // type changes at once, before the animation finishes.
        type = _type;
    }
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        // For any non-normal selection, the theme is committed and Game2 loads after clearing the
        // preload list and adding Pause, Shangc and finishpanl. Disabling the close button blocks
        // a second tap while loading.
        if (type != ThemeType.normal)
        {
            closeBtn.interactable = false;

            PreLoading.instance.SceneClearPublic();

            ShareClass.Theme = type;
            PlayerPrefs.SetInt("Themetype", type);

            PreLoading.instance.ScenePreAdd("Pause");
            PreLoading.instance.ScenePreAdd("Shangc");
            PreLoading.instance.ScenePreAdd("finishpanl");

            PreLoading.instance.loadScene("Game2");
        }
        else
        {
            // A pending normal selection closes without being saved.
            backAction(transform, 0);
        }
    }
    public void guanDirectly()
    {
        PlaySound.Psound.playsound(0);

        backAction(transform, 0);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    public void Theme_guan()
    {
        PlaySound.Psound.playsound(0);

        if (type != ShareClass.Theme)
        {
            ShareClass.Theme = type;
            PlayerPrefs.SetInt("Themetype", type);

            // Switching to normal reloads the Game scene with the fade flag set. Other themes are
            // swapped live through Theme_change, and only the overlay is cleared.
            if (type == ThemeType.normal)
            {
                closeBtn.interactable = false;

                ShareClass.usefadeShowWhenChangeTheme = true;

                PreLoading.instance.SceneClearAll();


                PreLoading.instance.loadScene("Game");
            }
            else
            {
                Theme_change.single.changeTheme(type);
                ShareClass.zhepanlset(false);

            }
        }
        else
        {
            backAction(transform, 0);
        }
    }

    public void DoneTheme_guan()
    {
        PlaySound.Psound.playsound(0);

        if (type != ShareClass.Theme)
        {
            ShareClass.Theme = type;
            PlayerPrefs.SetInt("Themetype", type);

            // This follows Theme_guan's logic but disables doneBtn instead.
            if (type == ThemeType.normal)
            {
                doneBtn.interactable = false;
                ShareClass.usefadeShowWhenChangeTheme = true;

                PreLoading.instance.SceneClearAll();

                PreLoading.instance.loadScene("Game");
            }
            else
            {
                Theme_change.single.changeTheme(type);
                ShareClass.zhepanlset(false);
            }
        }
        else
        {
            backAction(transform, 0);
        }
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        // The back key closes without applying the selection.
        base.tyback();
        guanDirectly();
    }
}
