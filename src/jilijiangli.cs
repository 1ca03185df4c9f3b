using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward popup after a coin video: grants chelue.freecoin coins.
/// </summary>
public class jilijiangli : tanchuang
{
    public Text CoinsNum;
    public Transform CoinPos;           // where the coins start
    public static void Open()
    {
        CreatPrefabsForName("jilijiangli", 0, true);
    }
    void Start()
    {
        CoinsNum.text = "+ " + chelue.freecoin.ToString();
        scjinbi.single.addcoin(chelue.freecoin, CoinPos, 0.3f);
    }

    public void backbtn()
    {
        PlaySound.Psound.playsound(0);
        // Finishes any pending coin animation before the panel closes.
        scjinbi.single.AddFast();
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }

    public override void tyback()       // back key
    {
        base.tyback();
        backbtn();
    }
}
