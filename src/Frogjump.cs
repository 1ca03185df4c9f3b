/*
 * Frog version of the grid creature. init scales it to the cell size, starts a blinking loop and
 * makes the first placement. After each move, afterGain either snaps it to endPosition or, when it
 * changed cell, plays an 0.8 s jump. The jump follows a quadratic Bézier arc and steps through
 * jump frames, pausing the blink loop while it runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Frogjump : FrogAndUFO
{
	public Sprite[] Blink;

	public Sprite[] Jump;

	private Image Frog;

	private Vector2 referP;

	private Vector2 nowP;

	private RectTransform rectP;

	public override void init(float size)
	{
		hight = 300f;
		single = this;
		Frog = base.transform.GetComponent<Image>();
		StartCoroutine("FrogActionBlink");
		// Sizes are relative to a 172-unit cell. For size 86 the scale is 0.5, giving hight 150,
		// endPosition.y 8.5 and localScale 0.6.
		float scale = size / 172f;
		hight *= scale;
		endPosition.y = 17f * scale;
		base.transform.localScale = Vector2.one * 1.2f * scale;
		rectP = base.transform.GetComponent<RectTransform>();
		gainreFerP(true);
	}

	private IEnumerator FrogActionBlink()
	{
		WaitForSeconds time = new WaitForSeconds(0.02f);
		WaitForSeconds Intervaltime = new WaitForSeconds(2f);
		while (true)
		{
			Frog.sprite = Jump[0];
			yield return time;
			int frame = 0;
			for (int i = 0; i < 7; i++)
			{
				// Frame order 0,1,2,3,2,1,0 closes and reopens the eye, so Blink needs at least 4
				// sprites.
				frame = ((i >= 4) ? (6 - i) : i);
				Frog.sprite = Blink[frame];
				yield return time;
			}
			Frog.sprite = Jump[0];
			yield return Intervaltime;
		}
	}

	protected override void afterGain(bool first)
	{
		if (!first && !NotM)
		{
			// Started and stopped by name so that a new jump replaces one still running.
			StopCoroutine("FrogActionJump");
			StartCoroutine("FrogActionJump");
		}
		else
		{
			rectP.anchoredPosition = endPosition;
		}
	}

	private IEnumerator FrogActionJump()
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
			delay = 0f;
		}
		nowP = base.transform.localPosition;
		referP.x = (nowP.x + endPosition.x) / 2f;
		// The control point sits midway in x and hight above the higher of the start and end
		// points.
		referP.y = ((!(nowP.y > endPosition.y)) ? endPosition.y : nowP.y) + hight;
		float time = 0f;
		float scal = 0f;
		int step = 0;
		while (true)
		{
			time += Time.deltaTime;
			scal = ((!(time >= 0.8f)) ? (time / 0.8f) : 1f);
			Vector2 pos = Vector2.Lerp(nowP, referP, scal);
			// Lerping between two lerps gives a quadratic Bézier from nowP through referP to
			// endPosition.
			Vector2 p = Vector2.Lerp(pos, Vector2.Lerp(referP, endPosition, scal), scal);
			rectP.anchoredPosition = p;
			// Advances at most one step per frame, aiming for one step every 0.1 s over the 0.8 s
			// jump.
			if (time >= step * 0.1f)
			{
				MovePic(step);
				step++;
			}
			if (scal == 1f)
			{
				break;
			}
			yield return null;
		}
	}

	private void MovePic(int step)
	{
		if (step == 0)
		{
			StopCoroutine("FrogActionBlink");
		}
		else if (step == 8)
		{
			StartCoroutine("FrogActionBlink");
		}
		// Steps 0 to 8 show frames 0,1,2,3,4,3,2,1,0, so Jump needs at least 5 sprites.
		int frame = ((step >= 5) ? (8 - step) : step);
		Frog.sprite = Jump[frame];
	}
}
