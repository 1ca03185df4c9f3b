using DG.Tweening;
using UnityEngine;

/// <summary>
/// Weekend quest strip in the game scene; it pops in on each level.
/// </summary>
public class WeekendQuest : MonoBehaviour
{
    void Start()
    {
        MoveAction();
    }

    public void MoveAction()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
    }
}
