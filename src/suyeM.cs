using UnityEngine;
using DG.Tweening;

/// <summary>
/// Leaf counter that takes new leaves: the count is brought up to date at once, so the tree stage
/// can be checked, and the leaves fly in one by one.
/// </summary>
public class suyeM : suye
{
    public static new suyeM single;

    void Start()
    {
        single = this;
    }

    /// <summary>
    /// n leaves fly from from to the counter, 0.1 s apart after delay; each landing adds one to
    /// the label.
    /// </summary>
    public void addsuye(int n, Transform from, float delay)
    {
        leafCount = getTreeNum();
        int shown = leafCount - n;
        suyenum.text = shown + "";
        for (int i = 0; i < n; i++)
        {
            Transform leaf = Instantiate(suyeicon.transform, transform);
            leaf.position = from.position;
            leaf.DOMove(suyeicon.transform.position, 0.5f).SetDelay(delay + i * 0.1f).OnComplete(() =>
            {
                Destroy(leaf.gameObject);
                shown++;
                suyenum.text = shown + "";
            });
        }
    }
}
