/*
 * Shows a countdown for a discount. single holds the latest instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class lucktime : MonoBehaviour {
    public static lucktime single;
    public Text time;
    public float hintc = 1;
    public Discount hintdiscount;
	// Use this for initialization
	void Awake () {
        single = this;
        // The object starts hidden unless Discount.isluckday is true and "discounthinttime4_4"
        // exists.
        if (!Discount.isluckday()||!PlayerPrefs.HasKey("discounthinttime4_4")) {
            gameObject.SetActive(false);
        }
	}

    void OnEnable()
    {
       
        StartCoroutine(runtime());
        hintcoin();
        if (Mulhint.single != null)
        {
            Mulhint.single.replaceText(0);
        }
    }
    void hintcoin()
    {
        int type = PlayerPrefs.GetInt("discounttype4_6");
        // An odd "discounttype4_6" gives 0.5, and an even one gives 0.8. A missing key reads as 0,
        // which gives 0.8.
        hintc = type % 2 != 0 ? 0.5f : 0.8f;
    }
    /// <summary>
    /// Updates the label once a second as hh:mm:ss from the time left to DiscountStoptime. When the
    /// remaining time is 24 h or more, or has run out, it stores today's short date under
    /// "discounthinttime4_4", hides the object and leaves the loop.
    /// </summary>
    IEnumerator runtime()
    {

        DateTime stop = NewCelue.single.DiscountStoptime();

        var wtime = new WaitForSeconds(1.0f);
        while (true)
        {
            TimeSpan ts = stop - DateTime.Now;
            if (ts.TotalHours >= 24||ts.TotalSeconds<=0)
            {
                PlayerPrefs.SetString("discounthinttime4_4",DateTime.Now.ToShortDateString());
                gameObject.SetActive(false);
                break;
            
            }

            time.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);



            yield return wtime;
        }
        if (Mulhint.single != null)
        {
            Mulhint.single.replaceText(0);
        }
    }

    /// <summary>
    /// Activates the object only if it is inactive and Discount.Isopen is true.
    /// </summary>
    public void openPanl()
    {

        if (gameObject.activeSelf) { return; }
        if (Discount.Isopen())
        {
            gameObject.SetActive(true);
        }
    }
}
