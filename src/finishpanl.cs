/*
 * Toggles the lucky wheel from NewCelue and sets the panel height to 1580 with it or 1380 without.
 */
using UnityEngine;

public class finishpanl : finishparent {
	public RectTransform rect;
	public override void sucaction(){
		base.sucaction();
		bool wheelShown = NewCelue.single.LuckWheelActive();
		luckyw.SetActive(wheelShown);
		transform.GetComponent<RectTransform>().sizeDelta = new Vector2(915,wheelShown?1580:1380);
		}
}
