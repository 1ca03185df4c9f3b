/*
 * Animates a hint button: ying fades yim between 0.8 and 0.3 alpha in an endless loop, and pausing
 * it resets yim to 0.3. The shake override makes yim opaque, swings deng to -10 and +10 degrees
 * over two yoyo loops, resets its rotation, then calls clear. Start also sets hinttext to
 * NewCelue's hint price.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class theme_hintshake : HintshakeP
{
    public Transform deng;

	void Start () {
        timeMove();
        shan();
        hinttext.text = NewCelue.single.GethintPrice() + "";
    }

    void shan()
    {
        ying = DOTween.Sequence();
        ying.Append(yim.DOFade(0.8f, 1.5f));
        ying.Append(yim.DOFade(0.3f, 1.5f));
        ying.SetLoops(-1);
        ying.OnPause(delegate ()
        {
            yim.color = new Color(1, 1, 1, 0.3f);
        }
        );
    }

    protected override void shake()
    {
        yim.color = Color.white;
        Sequence su = DG.Tweening.DOTween.Sequence();
        su.Append(deng.DORotate(new Vector3(0f, 0f, -10f), 0.15f, RotateMode.Fast));
        su.Append(deng.DORotate(new Vector3(0f, 0f, 10f), 0.15f, RotateMode.Fast));
        su.SetLoops(2, LoopType.Yoyo).OnComplete(delegate ()
        {
            deng.rotation = Quaternion.Euler(0f, 0f, 0f);
        });
        clear();
    }
}
