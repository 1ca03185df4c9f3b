/*
 * Loops a jumping animation over the `images` rects. Start sets the localized "Loading ..." text
 * and starts dojump, which builds a DOTween sequence for each image in turn. The sequence squashes
 * the image, then rises it to y 50. Chained OnComplete callbacks then drop it to -50 and bounce
 * its Y scale through 0.9, 1.1, 0.95 and 1. Images start 0.05 s apart, and after a full pass the
 * coroutine waits 1.5 s and repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoadImgAniJump : MonoBehaviour {
    public Text loadingtext;
    public RectTransform[] images = new RectTransform[5];
	void Start () {
        loadingtext.text = Language.LanguageService.Instance.GetStringByKey("Loading", "Loading") +" ... ";
        StartCoroutine(dojump());
	}
    IEnumerator dojump()
    {
        while (true)
        {
            for (int i =0; i < images.Length; i++)
            {
                // Each closure needs its own copy of the index; the single loop variable i would
                // be read at its later value.
                int n = i;
                Sequence sq = DOTween.Sequence();
                
                // OnUpdate starts a new DOScaleX tween on every update of the Y tween, pulling X
                // toward 1.15 while Y goes to 0.9.
                sq.Append((images[n].DOScaleY(0.9f, 0.15f).OnUpdate(() => {
                    images[n].DOScaleX(1.15f, 0.15f);})));
                sq.Append((images[n].DOScaleY(1, 0.2f).OnUpdate(() => {
                    images[n].DOScaleX(1f, 0.2f);
                })));
                // Only the rise belongs to the sequence, and the fall and bounces run as separate
                // tweens. One image takes 0.55 s in the sequence plus 0.55 s after it, 1.1 s in
                // all, within the 1.75 s between its starts with five images.
                sq.Append((images[n].DOLocalMoveY(50, 0.2f).OnComplete(delegate() {
                    images[n].DOLocalMoveY(-50, 0.15f).OnComplete(delegate() {
                        images[n].DOScaleY(0.9f, 0.1f).OnUpdate(() => { }).OnComplete(delegate() {
                            images[n].DOScaleY(1.1f, 0.1f).OnComplete(delegate () {
                                images[n].DOScaleY(0.95f, 0.1f).OnComplete(delegate () {
                                    images[n].DOScaleY(1, 0.1f).OnUpdate(() => {
                                        images[n].DOScaleX(1, 0.1f);
                                    });
                                });
                            });
                        });
                        
                    });
                    
                })));
                yield return new WaitForSeconds(0.05f);
                
            }
            yield return new WaitForSeconds(1.5f);
        }
    }
}
