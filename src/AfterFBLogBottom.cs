/*
 * Moves this UI element down by higOfBanner while the Facebook login flag is set, hiding the login
 * button, and moves it back up when the flag clears. Start places it from Bpos once. Update checks
 * the flag every frame and applies each shift once per change, tracked by a static field that all
 * instances share.
 */
using UnityEngine;

public class AfterFBLogBottom : MonoBehaviour
{

	public float higOfBanner = 160f;
	public RectTransform Bpos;
	public GameObject fbbtn;

	private Vector2 orOps;

	private static bool isFBlogin = false;

	private Vector2 Apos;

	void Start()
	{
		orOps = new Vector2(Bpos.anchoredPosition.x, Bpos.anchoredPosition.y);
		if (Myfb.single.Fbislogin&& NewCelue.single.fbactive()) {
			isFBlogin = true;
			fbbtn.SetActive (false);
			orOps.y -= higOfBanner;
		}	

		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(orOps.x,orOps.y);
	}

	void Update()
	{
		if (Myfb.single.Fbislogin && !isFBlogin)
		{
			isFBlogin = true;
			fbbtn.SetActive (false);
			// The shift is taken from the current position, so with the default height each login
			// moves the element down by 160 and each logout moves it up by 160.
			float b = transform.GetComponent<RectTransform> ().anchoredPosition.y -higOfBanner;
			Apos = new Vector2 (Bpos.anchoredPosition.x, b);
			transform.GetComponent<RectTransform> ().anchoredPosition = Apos;
		}
		if (!Myfb.single.Fbislogin && isFBlogin)
		{
			isFBlogin = false;
			fbbtn.SetActive (true);
			float b = transform.GetComponent<RectTransform> ().anchoredPosition.y + higOfBanner;
			transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Bpos.anchoredPosition.x, b);
		}
	}
}
