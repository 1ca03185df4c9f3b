using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Moves a button down by the ad banner height once the hsales pref is positive.
/// </summary>
public class BtnInBottomAdjust : MonoBehaviour {

	public int type;
	/// <summary>
	/// Static and changed in Start, so each instance's type rewrites the value all instances use;
	/// type 1 adds 80 to whatever value is there.
	/// </summary>
	public static float HeightOfADBanner = 50f;

    bool hasAdjust;

	public RectTransform Bpos;

	private Vector2 Apos;

	void Start()
	{
        // Width in density-independent units (160 dpi base); above 800 a taller banner of 90 is
        // assumed.
        float designDpi_View = Screen.dpi / 160f;
        int adjustWidth = (int)(Screen.width / designDpi_View);
        if (adjustWidth > 800)
        {
			HeightOfADBanner = 90;
        }
		if (type == 1)
		{
			HeightOfADBanner += 80;
		}
		else if (type == 2)
		{
			HeightOfADBanner = 60;
		}

		float b = Bpos.anchoredPosition.y - HeightOfADBanner;
		Apos = new Vector2(Bpos.anchoredPosition.x, b);
        
        if (PlayerPrefs.GetInt("hsales") > 0 && !hasAdjust)
        {
			transform.GetComponent<RectTransform>().anchoredPosition = Apos;
			hasAdjust = true;
        }
        
        ShareClass.ButtonMoveEvent += moveBtn;
	}

	void OnDestroy()
	{
		ShareClass.ButtonMoveEvent -= moveBtn;
	}

	void moveBtn()
	{
		// hasAdjust makes sure a button never moves more than once.
		if (!hasAdjust && PlayerPrefs.GetInt("hsales") > 0)
		{
            float b = transform.GetComponent<RectTransform>().anchoredPosition.y - HeightOfADBanner;
            Vector2 Cpos = new Vector2(transform.GetComponent<RectTransform>().anchoredPosition.x, b);
            transform.GetComponent<RectTransform>().anchoredPosition = Cpos;
            hasAdjust = true;
		}
	}
}
