/*
 * Base class for popups, tracking open popups in two static stacks: nowList holds instances and
 * tcNamelist holds prefab names. CreatPrefabsForName pushes a name, shows the shared mask and
 * creates the prefab under it, with an optional grow animation. Subclasses push themselves through
 * the nowPopup setter, usually in OnEnable. On disable an instance leaves nowList and, when
 * clearflag is set, pops the top name and destroys itself. backAction shrinks a popup and then
 * calls the virtual callback.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Language;

public class tanchuang : MonoBehaviour {
    /// <summary>
    /// The getter returns the most recently pushed popup, or null when none is open.
    /// </summary>
    private static List<tanchuang> nowList = new List<tanchuang>();

    public static tanchuang nowPopup
    {
        get
        {
            int n = nowList.Count;
            if (n > 0)
            {
                return nowList[n - 1];
            }
            return null;
        }
        set
        {
            // Assigning pushes; removal happens only in OnDisable.
            nowList.Add(value);
        }
    }
    private static List<string> tcNamelist = new List<string>();
    public static string tcName
    {
        get
        {
            int n = tcNamelist.Count;
            if (n > 0)
            {
                return tcNamelist[n - 1];
            }
            return null;
        }
        set
        {
            // Assigning null pops the most recent name instead of storing null.
            if (value == null)
            {
                int m = tcNamelist.Count;
                tcNamelist.RemoveAt(m-1);
            }
            else
            {
                tcNamelist.Add(value);
            }
        }
    }
    public static tanchuang getfotName(string name)
    {
            tanchuang tan = null;
        // Finds the first matching name and returns the instance at the same position, so it
        // depends on both stacks being pushed in the same order.
        for (int i = tcNamelist.Count,j=0; j < i; j++)
        {
            if (tcNamelist[j].Equals(name))
            {
                tan = nowList[j];
                break;
            }
        }
        return tan;
    }

    public bool clearflag = true;

    public static bool ishaveNowPopup()
    {
        if (nowList.Count > 0 || tcNamelist.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    public static void CreatPrefabsForName(string name,float delay = 0f,  bool appaction = true)
    {
        // A popup whose name is already open is not created a second time.
        if (tcNamelist.Contains(name))
        {
            return;
        }
        tcName = name;
        Transform trans = PreLoading.instance.gettranForname(name);
        ShareClass.zhepanlset(true);
        // Every popup is created as a child of the shared mask object.
        Transform newposTrans = Instantiate(trans, ShareClass.zhepanl.transform);
        newposTrans.localPosition = Vector2.zero;
        if (appaction)
        {
            // Starts at zero scale so the OutBack tween grows it over 0.3 s after the delay.
            newposTrans.localScale = Vector2.zero;
            appearAction(newposTrans, delay);
        }
        else
        {
            newposTrans.localScale = Vector2.one;
            newposTrans.gameObject.SetActive(true);
        }
    }
    public virtual void tyback()
    {
        
    }

protected static void appearAction(Transform tran,float delay = 0f)
    {
        tran.localScale = Vector3.zero;
        tran.DOScale(Vector3.one, 0.3f)
            .SetEase(Ease.OutBack)
            .SetDelay(delay);
    }
    /// <summary>
    /// 缩小动作
    /// </summary>
    protected void backAction(Transform tran,float delay = 0f)
    {
        // callback runs only after the 0.3 s shrink finishes, so subclasses hide the mask or close
        // from there.
        tran.DOScale(Vector3.zero, 0.3f)
            .OnComplete(callback)
            .SetDelay(delay);
    }

    protected virtual void callback()
    {
    }

    protected void OnDisable()
    {
        nowList.Remove(this);
        // Popups with clearflag off stay alive and keep their name on the name stack when
        // disabled.
        if (clearflag)
        {
            tcName = null;
            Destroy(gameObject);
        } 
    }
}
