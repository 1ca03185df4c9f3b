using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Tree-growth bar of the finish popup: leaves gathered towards the next tree stage.
/// </summary>
public class jindu : MonoBehaviour {
    public static jindu single;
    public Image jd;
    public Text jdText;

    void Awake()
    {
        single = this;
    }

    /// <summary>
    /// Shows the progress before the n new leaves, then fills the bar by them (0.1 s a leaf) after
    /// delay, stopping at a full bar.
    /// </summary>
    public void add(int n, float delay)
    {
        int top = suye.lznum;
        int now = suye.lnum;
        int to = System.Math.Min(now + n, top);
        jd.fillAmount = (float)now / top;
        jdText.text = string.Format("{0}/{1}", now, top);
        DOTween.To(() => jd.fillAmount, x => jd.fillAmount = x, (float)to / top, n * 0.1f).SetDelay(delay).OnComplete(() =>
        {
            jdText.text = string.Format("{0}/{1}", to, top);
        });
    }

    /// <summary>
    /// Shows the progress in the tree stage just reached.
    /// </summary>
    public void added()
    {
        jd.fillAmount = (float)suye.lnum / suye.lznum;
        jdText.text = string.Format("{0}/{1}", suye.lnum, suye.lznum);
    }
}
