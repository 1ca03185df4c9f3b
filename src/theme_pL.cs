using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pack entry on the pack page: packs up to the current one can be opened, finished ones show
/// finspr, and the current one shows its progress.
/// </summary>
public class theme_pL : MonoBehaviour {
    public Text title;
    public Text guige;
    public Text Tf;
    public Image finishim;
    public static Sprite finspr;
    int _page;

    public void init(int page)
    {
        _page = page;
        title.text = ReadChapter.packname[page];
        string ju = Language.LanguageService.Instance.GetStringByKey("Letter Max", string.Empty);
        guige.text = string.Format("{0} {1}", ShareClass.Maxletter[page], ju);
        // Levels done in the current pack over its level count.
        Tf.gameObject.SetActive(page == ShareClass.Pack);
        if (page == ShareClass.Pack)
        {
            int[] packRange = ReadChapter.packValue(page);
            Tf.text = string.Format("{0}/{1}", PlayerPrefs.GetInt(ShareClass.FINISHNUM) - packRange[0], packRange[1]);
        }
        finishim.gameObject.SetActive(page < ShareClass.Pack);
        finishim.sprite = finspr;
        GetComponent<Button>().interactable = page <= ShareClass.Pack;
    }

    public void selectPage()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.Pack = _page;
        PreLoading.instance.loadScene("Guan2");
    }
}
