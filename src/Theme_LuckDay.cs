/*
 * Themed version of the daily wheel. It loads a per-language SpriteScriptableObject from Resources
 * at "Sprite/<language>" and takes the spin hint, title and spin-button sprites from its
 * nameSpriteDir. When the wheel activates, it starts two endless yoyo tweens: a fading hint and a
 * pulsing button. Spainaction sets sudu to 3, spins the glow two turns, blinks the ring and pauses
 * both loops, whose OnPause callbacks hide the hint and reset the button scale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Theme_LuckDay : LuckDay
{
    public Image spinim;
    public Image quan;

    public Transform guangxiao;

    Tweener spintween;
    SpriteScriptableObject sso;

    protected override void initim()
    {

        sso = Resources.Load<SpriteScriptableObject>(string.Format("Sprite/{0}", ShareClass.languageNow));

        // Init runs before any nameSpriteDir lookup here.
        sso.Init();

        spinim.sprite = sso.nameSpriteDir[string.Format("spinyun-{0}", ShareClass.languageNow)];

        titleim.sprite = sso.nameSpriteDir[string.Format("daily-{0}-1", ShareClass.languageNow)];

        changebtn(spainbtn);

    }

    void changebtn(Button btn)
    {
        Sprite Normal = sso.nameSpriteDir[string.Format("spin-{0}-0", ShareClass.languageNow)];

        Sprite Disable = sso.nameSpriteDir[string.Format("spin-{0}-1", ShareClass.languageNow)];

        btn.GetComponent<Image>().sprite = Normal;

        // Highlighted uses the normal sprite, while pressed and disabled share the "-1" sprite.
        SpriteState spriteStates = new SpriteState();

        spriteStates.highlightedSprite = Normal;
        spriteStates.pressedSprite = Disable;
        spriteStates.disabledSprite = Disable;

        btn.spriteState = spriteStates;

    }

    Tweener tween;

    protected override void zhuanpactive()
    {
        base.zhuanpactive();

        // SetLoops(-1) repeats forever. The OnPause reset leaves the hint fully transparent.
        spintween = spinim.DOFade(1, 0.6f).SetLoops(-1,
            LoopType.Yoyo).OnPause(() =>
        {
            spinim.color = new Color(1, 1, 1, 0);
        });

        tween = spainbtn.transform.DOScale(0.95f, 0.5f).SetLoops(-1,
           LoopType.Yoyo).OnPause(() =>
       {
           spainbtn.transform.localScale = Vector3.one;
       }).SetEase(Ease.Linear);
    }

    protected override void Spainaction()
    {
        sudu = 3;
        quan.gameObject.SetActive(true);
        // A -720 degree FastBeyond360 rotation makes two full clockwise turns over 3 s. On
        // completion it hides the ring and sets sudu back to 1.
        guangxiao.DORotate(new Vector3(0, 0, -720), 3, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
            {
                quan.gameObject.SetActive(false);
                sudu = 1;
            });
        // Six 0.5 s yoyo loops also last 3 s, matching the spin; the colour is then reset to
        // opaque white.
        quan.DOFade(0.5f, 0.5f).SetLoops(6, LoopType.Yoyo).OnComplete(() =>
        {
            quan.color = Color.white;
        });

        // Both tweens are created in zhuanpactive, so that must run before Spainaction. Pausing
        // fires the OnPause resets.
        spintween.Pause();
        tween.Pause();
    }

}
