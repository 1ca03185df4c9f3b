/*
 * Finish panel. sucaction shows zhuan only when suye.lznum is above 2, runs the base action, and
 * sizes the panel 980×1570 when the lucky wheel is shown or 980×1400 without it. Hidezhuan fades
 * zhuan's CanvasGroup to 0 or 1, either in 0.1 s or in 2 s after delaytime. Pagefinish shows a
 * language-specific stamp that scales in from 1.5.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class theme_finishpanl : finishparent
{
    public Transform zhang;
    public GameObject zhuan;
    public override void sucaction()
    {
        if (suye.lznum > 2)
        {
            zhuan.SetActive(true);
        }
        else
        {
            zhuan.SetActive(false);
        }
        base.sucaction();
        if (suye.GetGrownum == 20)
        {
            var _zhuanlizi = zhuan.GetComponent<CanvasGroup>();
            // This halves the alpha as it stands after base.sucaction, e.g. 1 becomes 0.5, and
            // only when the grow number is exactly 20.
            _zhuanlizi.alpha *= 0.5f;
        }

        bool wheelShown = NewCelue.single.LuckWheelActive();
        luckyw.SetActive(wheelShown);
        GetComponent<RectTransform>().sizeDelta = new Vector2(980, wheelShown ? 1570 : 1400);
    }

    public override void Hidezhuan(bool hide, float delaytime = 0, bool isimmediatly = false)
    {
        CanvasGroup zhuanCG = zhuan.GetComponent<CanvasGroup>();
        if (hide)
        {
            if (isimmediatly)
            {
                // The immediate fade ignores delaytime.
                DOTween.To(() => { return zhuanCG.alpha; }, x => { zhuanCG.alpha = x; }, 0f, 0.1f);
            }
            else { DOTween.To(() => { return zhuanCG.alpha; }, x => { zhuanCG.alpha = x; }, 0f, 2f).SetDelay(delaytime); }
            
        }
        else
        {
            if (isimmediatly)
            {
                DOTween.To(() => { return zhuanCG.alpha; }, x => { zhuanCG.alpha = x; }, 1f, 0.1f);
            }
            else
            {
                DOTween.To(() => { return zhuanCG.alpha; }, x => { zhuanCG.alpha = x; }, 1f, 2f).SetDelay(delaytime);
            }
        }
    }
    protected override void Pagefinish(float time)
    {
        // The sprite name is "game-pagefinish-" followed by ShareClass.languageNow.
        string spriteName = string.Format("game-pagefinish-{0}", ShareClass.languageNow);
        zhang.GetComponent<Image>().sprite = MySprite.GetLanguesprite(spriteName);
        zhang.gameObject.SetActive(true);
        // From() starts the tween at 1.5 and ends it at the stamp's current scale, eased OutBack,
        // after `time` seconds.
        zhang.DOScale(1.5f, 0.4f).From().SetEase(Ease.OutBack).SetDelay(time);
    }

    
}
