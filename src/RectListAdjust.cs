/*
 * Every frame, once the "hsales" PlayerPrefs value is above zero, sets this RectTransform's bottom
 * offset to 0 and keeps its horizontal offset.
 */
using UnityEngine;

public class RectListAdjust : MonoBehaviour {
    RectTransform rt;
    void Start () {
        rt = transform.GetComponent<RectTransform>();
	}
	
	void Update () {
		if(PlayerPrefs.GetInt("hsales") > 0)
        {
            rt.offsetMin = new Vector2(rt.offsetMin.x, 0);
        }
	}
}
