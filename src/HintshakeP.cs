using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint button that shakes after the player has made no progress for a while. The idle time is
/// static, so the game resets it with clear() on progress and at each level start.
/// </summary>
public abstract class HintshakeP : MonoBehaviour
{
    // Idle seconds before the button shakes.
    const float IdleTime = 15f;
    static float idle;

    public Image yim;
    public Text hinttext;
    // Glow loop of the subclass; it is paused while the button shakes.
    protected Sequence ying;

    public static void clear()
    {
        idle = 0;
    }

    protected void timeMove()
    {
        StartCoroutine(idlerun());
    }

    IEnumerator idlerun()
    {
        while (true)
        {
            yield return null;
            idle += Time.deltaTime;
            if (idle >= IdleTime)
            {
                if (ying != null)
                {
                    ying.Pause();
                }
                shake();
                // The shake takes 0.6 s; then the glow starts over.
                yield return new WaitForSeconds(0.6f);
                if (ying != null)
                {
                    ying.Restart(true);
                }
            }
        }
    }

    protected abstract void shake();
}
