/*
 * Shows a one-time overlay dismissed by a leftward swipe. Open checks a language setting and two
 * PlayerPrefs keys before instantiating it; EndYd stores "maxtreeyd" so later Open calls return
 * false, then guan destroys it after 1.5 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class HuaKuangYd : MonoBehaviour
{
	private void Awake()
	{
		base.transform.GetComponent<RectTransform>().sizeDelta = GameMatch.canvasSize;
		// Top and bottom covers span the canvas width and take 25% and 36% of its height; an
		// 800-high canvas gives 200 and 288.
		this.upCover.sizeDelta = new Vector2(GameMatch.canvasSize.x, GameMatch.canvasSize.y * 0.25f);
		this.DownCover.sizeDelta = new Vector2(GameMatch.canvasSize.x, GameMatch.canvasSize.y * 0.36f);
	}

	private void Start()
	{
		this.jiantou.SetActive(false);
		// SetLoops(-1) repeats the 2-second move to x -200 indefinitely.
		this.shou.DOAnchorPosX(-200f, 2f, false).SetLoops(-1);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.sposx = Input.mousePosition.x;
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.jposx = Input.mousePosition.x;
			// Only a release left of the press point counts; equal positions or a rightward drag
			// do nothing.
			if (this.sposx > this.jposx)
			{
				this.EndYd();
			}
		}
	}

	public static bool IsOpen()
	{
		return ShareClass.languageNow == 0 && (PlayerPrefs.HasKey(ShareClass.REACHMAXTREE) && !PlayerPrefs.HasKey("maxtreeyd"));
	}

	public static bool Open()
	{
		if (ShareClass.languageNow == 0 && PlayerPrefs.HasKey(ShareClass.REACHMAXTREE) && !PlayerPrefs.HasKey("maxtreeyd"))
		{
			HuaKuangYd.Create();
			return true;
		}
		return false;
	}

	public void EndYd()
	{
		// Stops repeated swipes during the 1.5-second delay from scheduling guan again.
		if (this.ydEnd)
		{
			return;
		}
		this.shou.gameObject.SetActive(false);
		this.arrow.gameObject.SetActive(false);
		this.jiantou.SetActive(false);
		this.ydEnd = true;
		ShareClass.huakuangYd();
		PlayerPrefs.SetInt("maxtreeyd", 1);
		base.Invoke("guan", 1.5f);
	}

	private static void Create()
	{
		Transform prefab = PreLoading.instance.gettranForname("HuaKuangYd");
		Transform clone = Object.Instantiate<Transform>(prefab, ShareClass.zhepanl.transform.parent);
		clone.localPosition = Vector2.zero;
		HuaKuangYd.isOpening = true;
	}

	public void guan()
	{
		base.gameObject.SetActive(false);
		HuaKuangYd.isOpening = false;
		Object.Destroy(base.gameObject);
	}

	private void OnEnable()
	{
	}

	public HuaKuangYd()
	{
	}

	private bool ydEnd;

	public RectTransform shou;

	public RectTransform arrow;

	public RectTransform upCover;

	public RectTransform DownCover;

	private float sposx;

	private float jposx;

	public GameObject jiantou;

	public static bool isOpening = false;
}
