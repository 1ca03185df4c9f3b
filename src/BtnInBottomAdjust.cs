/*
 * Lowers this button by a banner height once, but only while the "hsales" preference is above
 * zero. The move happens either in Start or later when ShareClass.ButtonMoveEvent fires. hasAdjust
 * stops it from being applied twice, and OnDestroy removes the handler.
 */
using UnityEngine;
using UnityEngine.UI;
public class BtnInBottomAdjust : MonoBehaviour {

	public int type;
	/// <summary>
	/// The default banner height; each instance works out its own height from it in Start.
	/// </summary>
	public static float HeightOfADBanner = 50f;

	float heightOfBanner = HeightOfADBanner;

    bool hasAdjust;

	public RectTransform Bpos;

	private Vector2 Apos;

	void Start()
	{
        // Dividing dpi by 160 turns pixels into density-independent units: 1440 px at 480 dpi
        // gives 1440 / 3 = 480, which keeps the 50 height, while widths over 800 switch it to 90.
        float designDpi_View = Screen.dpi / 160f;
        int adjustWidth = (int)(Screen.width / designDpi_View);
        if (adjustWidth > 800)
        {
			heightOfBanner = 90;
        }
		// Type 1 adds 80 to the base that was picked (50 + 80 = 130, or 90 + 80 = 170). Type 2
		// fixes the height at 60 whatever the width.
		if (type == 1)
		{
			heightOfBanner += 80;
		}
		else if (type == 2)
		{
			heightOfBanner = 60;
		}

		float loweredY = Bpos.anchoredPosition.y - heightOfBanner;
		Apos = new Vector2(Bpos.anchoredPosition.x, loweredY);
        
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
		if (!hasAdjust && PlayerPrefs.GetInt("hsales") > 0)
		{
            float loweredY = transform.GetComponent<RectTransform>().anchoredPosition.y - heightOfBanner;
            Vector2 Cpos = new Vector2(transform.GetComponent<RectTransform>().anchoredPosition.x, loweredY);
            transform.GetComponent<RectTransform>().anchoredPosition = Cpos;
            hasAdjust = true;
		}
	}
}
