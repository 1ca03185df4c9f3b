using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// A coin of the daily-reward popup. Each coin registers itself; dong() makes them all jump, one
/// after another, when the reels spin. The popup clears the list when it closes.
/// </summary>
public class dailyjibi : MonoBehaviour {
    public static List<dailyjibi> jinbi = new List<dailyjibi>();

    void Awake()
    {
        jinbi.Add(this);
    }

    public static void dong()
    {
        for (int i = 0; i < jinbi.Count; i++)
        {
            Transform t = jinbi[i].transform;
            t.DOLocalMoveY(t.localPosition.y + 30f, 0.2f).SetLoops(2, LoopType.Yoyo).SetDelay(i * 0.1f);
        }
    }
}
