using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Coin bar: shows PlayerPrefs "Totalcoin". addcoin credits the coins at once; a coin icon then
/// flies from the given source to the bar; with updateLabelNow false the label waits for it to
/// land.
/// </summary>
public class scjinbi : MonoBehaviour {
    public static scjinbi single;
    public Text cointext;
    public Transform coinicon;   // the bar's coin icon, target and template of a flight
    int pending;                 // coins credited but not yet landed on the label
    List<Tween> flights = new List<Tween>();

    void Awake() {
        single = this;
    }

    void OnEnable() {
        settext();
    }

    void settext() {
        cointext.text = (PlayerPrefs.GetInt(ShareClass.TOTALCOIN) - pending).ToString();
    }

    /// <summary>
    /// Credits amount to "Totalcoin" at once. With from, a coin flies from it after delay;
    /// updateLabelNow true updates the label now, false when the coin lands.
    /// </summary>
    public void addcoin(int amount, Transform from = null, float delay = 0f, bool updateLabelNow = true) {
        PlayerPrefs.SetInt(ShareClass.TOTALCOIN, PlayerPrefs.GetInt(ShareClass.TOTALCOIN) + amount);
        if (from == null) {
            settext();
            return;
        }
        int held = updateLabelNow ? 0 : amount;
        pending += held;
        settext();
        Transform fly = Instantiate(coinicon, transform);
        fly.position = from.position;
        Tween flight = null;
        flight = fly.DOMove(coinicon.position, 0.5f).SetDelay(delay).OnComplete(() => {
            flights.Remove(flight);
            Destroy(fly.gameObject);
            pending -= held;
            settext();
        });
        flights.Add(flight);
    }

    /// <summary>
    /// Ends every pending flight and shows the full total.
    /// </summary>
    public void AddFast() {
        for (int i = flights.Count - 1; i >= 0; i--) {
            flights[i].Complete();
        }
    }

    /// <summary>
    /// Credits coins from outside a scene (purchases, cloud save); works without a bar.
    /// </summary>
    public static void bucAddcoin(int amount) {
        PlayerPrefs.SetInt(ShareClass.TOTALCOIN, PlayerPrefs.GetInt(ShareClass.TOTALCOIN) + amount);
        if (single != null) {
            single.settext();
        }
    }

    /// <summary>
    /// The bar's shop button.
    /// </summary>
    public void scbtn() {
        shangcParent.shangcbtn(true);
    }
}
