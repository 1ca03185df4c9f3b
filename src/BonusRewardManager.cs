/*
 * Tracks bonus pickups and reward stages in PlayerPrefs, using one counter of collected bonuses
 * and one of stages already claimed. getRewardStage maps the collected count onto stages whose
 * widths grow by ten each time. The goal, progress and reward members read either that mapping or
 * the stored stage. AddFoundBonus raises the count and, through isLastStage, calls
 * ShareClass.BonusCollected when the computed stage has passed the stored one;
 * AddReachedBonusStage then advances the stored stage. InheritBonusNum is a one-time copy guarded
 * by a flag key.
 */
using UnityEngine;
using System;
using System.Text;

public class BonusRewardManager : MonoBehaviour
{
    /// <summary>
    /// Below five pickups the first goal is 5; after that the goal is stage*10, the width of that
    /// stage's range. For example, 20 pickups gives stage 2 and goal 20.
    /// </summary>
    public static int currentGoal
    {
        get
        {
            if (GetCollectedBonusNum() < 5)
            {
                return 5;
            }
            int currentRewardStage = getRewardStage();  // 第几轮奖励
            return currentRewardStage * 10;
        }
    }

    public static int currentStageGoal
    {
        get
        {
            int stage = GetReachedBonusStage();
            if (stage == 0)
            {
                return 5;
            }
            return stage * 10;
        }
    }

    /// <summary>
    /// Progress inside the current stage is the count minus that stage's lower bound (x*x-x+1)*5,
    /// so 20 pickups gives 20-15=5 out of the goal 20.
    /// </summary>
    public static int currentjindu
    {
        get
        {
            int collected = GetCollectedBonusNum();
            if (collected < 5)
            {
                return collected;
            }
            int rewardStage = getRewardStage();
            int BaseNum = (rewardStage * rewardStage - rewardStage + 1) * 5;
            int currentNum = collected - BaseNum;
            return currentNum;
        }
    }
    /// <summary>
    /// 获取当前领取进度
    /// </summary>
    /// <returns>第几轮奖励进度</returns>
    public static int GetCurrentBonusReward()
    {
        if (GetCollectedBonusNum() < 5)
        {
            // 当前还未获得
            return 10;
        }
        // (stage+2)*5; stage 0 would also give 10, which matches the early return.
        int rewardStage = getRewardStage();

        return (rewardStage+1+1)*5;
    }
    /// <summary>
    /// 获取可领取的奖励数
    /// </summary>
    /// <returns>可幸运领取的数值</returns>
    public static int EnableRewordCoinNum()
    {
        int stage = GetReachedBonusStage();
        if (stage == 0)
        {
            return 10;
        }
        return (stage+1+1) * 5;
    }
    /// <summary>
    /// 获取当前轮数
    /// </summary>
    /// <returns></returns>
    private static int getRewardStage()
    {
        int bonusNum = GetCollectedBonusNum();
        if (bonusNum < 5)
        {
            return 0;
        }
        // Stage x covers [(x*x-x+1)*5, (x*x+x+1)*5), that is 5–14, 15–34, 35–64 and so on. Each
        // upper bound equals the next stage's lower bound, so the search ends for any count of
        // five or more.
        int x = 1;
        int currentMin = 0;
        int currentMax = 0;
        while (true)
        {
            currentMin = (x * x - x + 1) * 5;
            currentMax = ((x + 1) * (x + 1) - x) * 5;
            if (bonusNum >= currentMin && bonusNum < currentMax)
            {
                break;
            }
            else
            {
                x++;
            }
        }
        return x;
    }
    /// <summary>
    /// 获取达到宝箱的个数
    /// </summary>
    /// <returns></returns>
    private static int GetCollectedBonusNum()
    {
        return PlayerPrefs.GetInt(ShareClass.COLLECTEDBONUS, 0);
    }
    private static int GetReachedBonusStage()
    {
        return PlayerPrefs.GetInt(ShareClass.BONUSREWARDSTAGE, 0);
    }
    /// <summary>
    /// 判断当前奖励轮数是不是上一次游戏的最后一轮
    /// </summary>
    /// <returns></returns>
    public static bool isLastStage()
    {
        // True while a stage reached by count has not yet been recorded by AddReachedBonusStage,
        // e.g. count 5 gives stage 1 against a stored 0.
        int realStage = GetReachedBonusStage();
        int calculateStage = getRewardStage();
        if (calculateStage> realStage)
        {
            return true;
        }
        return false;
    }
    public static void AddReachedBonusStage()
    {
        int stage = PlayerPrefs.GetInt(ShareClass.BONUSREWARDSTAGE, 0);
        PlayerPrefs.SetInt(ShareClass.BONUSREWARDSTAGE, stage + 1);
        PlayerPrefs.Save();
    }
    public static void AddFoundBonus()
    {
        int collected = PlayerPrefs.GetInt(ShareClass.COLLECTEDBONUS, 0);
        PlayerPrefs.SetInt(ShareClass.COLLECTEDBONUS, collected + 1);
        PlayerPrefs.Save();
        testEvent.Gaevent(ShareClass.languestr[ShareClass.languageNow] + " Bouns:" + (collected + 1).ToString());
        // isLastStage rereads the count just stored, so the check already includes this pickup.
        if (isLastStage())
        {
            ShareClass.BonusCollected();
        }
    }
    public static void InheritBonusNum()
    {
        // 已继承或者版本号不小于5.9，就直接return。 
        if (PlayerPrefs.GetFloat("lbanben") >= 5.9f || PlayerPrefs.HasKey("bonusnuminherit5_9"))
        {
            return;
        }
        
        // 只有上级版本小于5.9的版本才会执行到下面代码
        for (int i = 1; i < ShareClass.EwkeyArr.Length; i++)
        {
            string[] guangqie = PlayerPrefs.GetString(ShareClass.EwkeyArr[i]).Split(',');
            int wordCount = 0;
            foreach (string srcord in guangqie)
            {
                if (!srcord.Equals(string.Empty))
                {
                    wordCount++;
                }
            }
            PlayerPrefs.SetInt(ShareClass.BonusCollectedArr[i], wordCount);
        }
        // Written after the loop, so later calls return at the guard.
        PlayerPrefs.SetInt("bonusnuminherit5_9", 1);
    }
}
