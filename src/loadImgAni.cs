/*
 * Animates three dots for as long as the coroutine runs. im1 appears once, then every 0.2 s im2
 * shows, im3 shows, im3 hides and im2 hides, giving a 0.8 s cycle in which im2 is visible for 0.6
 * s and im3 for 0.2 s. This code never hides im1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class loadImgAni : MonoBehaviour {
    public Image im1, im2, im3;
	void Start () {
        StartCoroutine(dianani());
	}
    IEnumerator dianani()
    {
        showIm1();
        yield return new WaitForSeconds(0.2f);
        while (true)
        {
            showIm2();
            yield return new WaitForSeconds(0.2f);
            showIm3();
            yield return new WaitForSeconds(0.2f);
            hideIm3();
            yield return new WaitForSeconds(0.2f);
            hideIm2();
            yield return new WaitForSeconds(0.2f);
        }
    }
    private void showIm1()
    {
        im1.gameObject.SetActive(true);
    }
    private void showIm2()
    {
        im2.gameObject.SetActive(true);
    }
    private void showIm3()
    {
        im3.gameObject.SetActive(true);
    }
    private void hideIm2()
    {
        im2.gameObject.SetActive(false);
    }
    private void hideIm3()
    {
        im3.gameObject.SetActive(false);
    }
}
