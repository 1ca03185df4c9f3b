/*
 * Shows a timed special-offer badge, with a countdown label, a looping pulse on Imagetran and an
 * optional box bounce. On Start, isSpecial reads the remaining seconds from
 * shangcParent.timeSecond(), hides or shows the object and starts the timerun countdown. It also
 * registers the Spesale or SpesaleTwenty prefab with PreLoading, choosing by chelue.buyid. The
 * object follows ShareClass.zhepanlEvent, hiding lizi and pausing the pulse while that panel is
 * shown, and unsubscribes in OnDestroy. When the count reaches zero it hides itself and removes
 * the prefab registration, and on resume from app pause the countdown restarts from a freshly read
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Special : MonoBehaviour {
    public static Special single;
    public int time;
    public Text timeText;
    public Transform Imagetran;
    public GameObject lizi;

    public bool timerunflag = false;
    /// <summary>
    /// vec and vec1 are the two ends of the pulse, 5% above and 5% below normal size.
    /// </summary>
    Vector3 vec = new Vector3(1.05f, 1.05f, 1f);
    Vector3 vec1 = new Vector3(0.95f, 0.95f, 1f);
    Sequence sqe;
    public RectTransform BoxRect;
    private void Start () {
        single = this;
        isSpecial ();
        ShareClass.zhepanlEvent += zhenpset;
        Imagetran.localScale = vec1;
        sqe = DOTween.Sequence ();
        sqe.Append (Imagetran.DOScale (vec, 0.5f));
        sqe.Append (Imagetran.DOScale (vec1, 0.5f));
        // -1 loops forever; one cycle lasts 1 second (0.5 up, 0.5 down).
        sqe.SetLoops(-1);
        if(BoxRect!=null){
            boxAniFunc();
        }
        // Any pause snaps the image back to vec1 instead of freezing it mid-pulse.
        sqe.OnPause (() => {
            Imagetran.localScale = vec1;
        });
        // Matches the initial state to the panel, because the event only reports later changes.
        zhenpset (ShareClass.zhepanl.activeSelf);
    }
    void boxAniFunc(){
        // One loop lasts 11.55 seconds: ten 1-second squash cycles, a 0.35-second squash, a
        // 0.2-second rise and a 1-second interval. Each OnUpdate starts a fresh X tween on every
        // frame, so X follows Y in the opposite direction.
        Sequence sq = DOTween.Sequence ();
        for (int i = 0; i < 10; i++) {
            sq.Append(BoxRect.transform.DOScaleY (1.05f, 0.5f).SetEase(Ease.OutQuad).OnUpdate (() => {
                BoxRect.transform.DOScaleX (0.95f, 0.5f).SetEase (Ease.OutQuad);
            }));
            sq.Append(BoxRect.transform.DOScaleY (1f, 0.5f).SetEase(Ease.OutQuad).OnUpdate (() => {
                BoxRect.transform.DOScaleX (1f, 0.5f).SetEase (Ease.OutQuad);
            }));
        }
        sq.Append (BoxRect.DOScaleY (0.9f, 0.15f).OnUpdate(()=>{
            BoxRect.DOScaleX (1.05f, 0.15f);
        }));
        sq.Append (BoxRect.DOScaleY (1f, 0.2f).OnUpdate(()=>{
            BoxRect.DOScaleX (1f, 0.2f);
        }));
        // The fall and landing wobble after the rise are chained by OnComplete, outside the
        // sequence's timing, and last 0.6 seconds, so they play during the 1-second interval.
        sq.Append (BoxRect.DOLocalMoveY (60,0.2f).OnComplete(()=>{
            BoxRect.DOLocalMoveY (0,0.2f).OnComplete(()=>{
                BoxRect.DOScaleY (0.9f, 0.1f).OnComplete (() => {
                    BoxRect.DOScaleY (1.1f, 0.1f).OnComplete (() => {
                        BoxRect.DOScaleY (0.95f, 0.1f).OnComplete(()=>{
                            BoxRect.DOScaleY (1f, 0.1f).OnUpdate(()=>{
                                BoxRect.DOScaleX (1f, 0.1f);
                            });
                        });
                    });
                });
            });
        }));
        sq.AppendInterval(1);
        sq.SetLoops(-1);
    }

    IEnumerator boxAni () {
        var ws = new WaitForSeconds (5);
        var ws1 = new WaitForSeconds (1);
        Sequence sq3 = null;
        while (true) {
            yield return ws1;
            Sequence sq = DOTween.Sequence ();
            Sequence sq2 = DOTween.Sequence ();
            sq = DOTween.Sequence ();
            sq2 = DOTween.Sequence();
            BoxRect.transform.localScale = Vector3.one;
            sq.Append (BoxRect.transform.DOScaleY (1.05f, 0.5f).SetEase(Ease.OutQuad));
            sq2.Append (BoxRect.transform.DOScaleX (0.95f, 0.5f).SetEase(Ease.OutQuad));
            sq.SetLoops (-1, LoopType.Yoyo);
            sq2.SetLoops (-1, LoopType.Yoyo);
            yield return ws;
            sq.Kill ();
            sq2.Kill ();
            BoxRect.transform.localScale = Vector3.one;
            sq3 = DOTween.Sequence ();
            sq3.Append (BoxRect.DOScaleY (0.9f, 0.15f).OnUpdate(()=>{
            BoxRect.DOScaleX (1.05f, 0.15f);
            }));
            sq3.Append (BoxRect.DOScaleY (1f, 0.2f).OnUpdate(()=>{
            BoxRect.DOScaleX (1f, 0.2f);
            }));
            sq3.Append (BoxRect.DOLocalMoveY (100,0.2f).OnComplete(()=>{
                BoxRect.DOLocalMoveY (0,0.2f).OnComplete(()=>{
                    BoxRect.DOScaleY (0.9f, 0.1f).OnComplete (() => {
                        BoxRect.DOScaleY (1.1f, 0.1f).OnComplete (() => {
                            BoxRect.DOScaleY (0.95f, 0.1f).OnComplete (() => {
                                BoxRect.DOScaleY (1f, 0.1f).OnUpdate (() => {
                                    BoxRect.DOScaleX (1f, 0.1f);
                                });
                            });
                        });
                    });
                });
            }));
            yield return ws1;
        }
        
    }
    //方法
    private void zhenpset (bool overlayShown) {
        // When overlayShown is true, lizi is hidden and the pulse is paused. When it is false, the
        // pulse restarts from the beginning.
        lizi.SetActive (!overlayShown);
        if (overlayShown) {
            // Pausing fires the OnPause callback set in Start, which resets the scale.
            sqe.Pause ();
        } else {
            sqe.Restart (true, -1);
        }
    }
    public void isSpecial () {
        bool isshow = false;
        // The first run ever stores the current time under spetime and forces the prefab
        // registration below.
        if (!PlayerPrefs.HasKey ("spetime")) {
            string timeNow = DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss");
            PlayerPrefs.SetString ("spetime", timeNow);
            isshow = true;
        }

        time = shangcParent.timeSecond ();
        if (time == 0) {
            gameObject.SetActive (false);
        } else {
            if (!timerunflag) {
                gameObject.SetActive (true);
                StartCoroutine (timerun ());
                isshow = true;
            }
        }
        // A total time of zero shows the object even if it was hidden above, but without the
        // countdown label.
        if (shangcParent.SpecialOfferTotalTime == 0) {
            gameObject.SetActive (true);
            timeText.gameObject.SetActive (false);
        }

        if (isshow) {
            // The registered name must match the one removed in timerun, which checks chelue.buyid
            // in the same way.
            if (chelue.buyid == 19) {
                PreLoading.instance.GlobalandTimeAdd ("SpesaleTwenty");
            } else {
                PreLoading.instance.GlobalandTimeAdd ("Spesale");
            }
        }
        ShareClass.adevent ();
    }
    void OnApplicationPause (bool isPause) {

        // On resume the running countdown is dropped and isSpecial reads the remaining time again;
        // the flag is cleared first so a new countdown starts.
        if (!isPause) {
            StopAllCoroutines ();
            timerunflag = false;
            isSpecial ();
        }
    }
    IEnumerator timerun () {
        timerunflag = true;
        while (time > 0) {
            // Example: time 3725 gives h 1, m 2, s 5 and shows 01:02:05; time 3600 is not above
            // 3600, so it shows 60:00.
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            int s = time % 60;
            if (time > 3600) {
                timeText.text = string.Format ("{0:00}:{1:00}:{2:00}", h, m, s);
            } else {
                timeText.text = string.Format ("{0:00}:{1:00}", time / 60, s);
            }

            time--;
            // Realtime wait, so the countdown ignores Time.timeScale.
            yield return new WaitForSecondsRealtime (1f);
        }
        timeText.text = string.Empty;
        sqe.Pause ();
        gameObject.SetActive(false); 
        timerunflag = false;
        ShareClass.adevent ();
        // chelue.buyid is read again at expiry to choose which registration to remove.
        if (chelue.buyid == 19) {
            PreLoading.instance.GlobalandTimeRemove ("SpesaleTwenty");
        } else { 
            PreLoading.instance.GlobalandTimeRemove ("Spesale");
        }
        
    }

    private void OnDestroy () {
        ShareClass.zhepanlEvent -= zhenpset;
    }
    //按钮
    public void btn () {
        Spesale.open (true);
    }

}
