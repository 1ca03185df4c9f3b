/*
 * Level entry in a level list. init stores the level index and labels it with the upper-cased
 * localized "Level" text plus index + 1, e.g. index 0 gets "1" appended with no space. It then
 * styles the entry against ShareClass.guan: the current level gets the saoguang highlight and
 * fsprite[0], earlier levels the passed mark and fsprite[1], and later levels grey text. ToGame
 * makes this level current and loads "Game" for the normal theme or "Game2" otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class theme_gL : MonoBehaviour {
    public Text levelT;
    public Image fzhuangtai;
    public Image PassedIm;
    public GameObject xian;
    public Sprite[] fsprite;
    int guannum;
    public static Sprite passspr;
    void Start () {
        
    }
	public void init(int num)
    {
        guannum = num;
        string levelstr = Language.LanguageService.Instance.GetStringByKey("Level","");
        levelT.text = levelstr.ToUpper() + (num + 1).ToString();
        if (num == ShareClass.guan)
        {
            setGuang();
            fzhuangtai.sprite = fsprite[0];
            // Only the current and earlier levels set the button interactable, and later levels
            // leave it unchanged.
            GetComponent<Button>().interactable = true;
        }
        else if (num < ShareClass.guan)
        {
            PassedIm.gameObject.SetActive(true);
            PassedIm.sprite = passspr;
            fzhuangtai.sprite = fsprite[1];
            GetComponent<Button>().interactable = true;
        }
        else
        {
            levelT.color = new Color(0.5f,0.5f,0.5f,1);
        }
    }
    private  void setGuang()
    {
        // saoguang is looked up among the direct children two levels up and reparented under this
        // entry. As first sibling it draws behind the entry's other children, and it is centred on
        // the entry.
        RectTransform guang = transform.parent.parent.Find("saoguang") as RectTransform;
        guang.SetParent(transform);
        guang.SetAsFirstSibling();
        guang.anchoredPosition = Vector3.zero;
        guang.gameObject.SetActive(true);
    }
    public void ToGame()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.guan = guannum;
        PreLoading.instance.loadScene(ShareClass.Theme == ThemeType.normal ? "Game" : "Game2");
    }
}
