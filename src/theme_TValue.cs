/*
 * Writes a given string into the assigned UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_TValue : MonoBehaviour {

	public Text t;

	public void setValue(string str) {
		t.text = str;


	}

}
