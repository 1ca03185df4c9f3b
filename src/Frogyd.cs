/*
 * Tutorial popup for the frog: it records that it has been shown, moves the frog under itself, and
 * on close returns the frog to its saved parent.
 */
using UnityEngine;

public class Frogyd : tanchuang
{
	private Transform frogparent;

	public static void Open()
	{
		CreatPrefabsForName("Frogyd");
	}

	private void Start()
	{
		PlayerPrefs.SetInt("4_3frogyd", 1);
		// The parent is saved before reparenting so guanbi can put the frog back.
		frogparent = FrogAndUFO.Getsingle.parent;
		if (ShareClass.Theme == ThemeType.normal)
		{
			base.transform.localPosition = new Vector3(0f, -43f, 0f);
		}
		else
		{
			base.transform.localPosition = new Vector3(0f, -157f, 0f);
		}
		FrogAndUFO.Getsingle.SetParent(base.transform);
	}

	public void guanbi()
	{
		PlaySound.Psound.playsound(0);
		FrogAndUFO.Getsingle.SetParent(frogparent);
		ShareClass.zhepanlset(false);
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	public override void tyback()
	{
		base.tyback();
		// Closing by back also returns the frog to its parent.
		guanbi();
	}
}
