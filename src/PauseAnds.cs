/*
 * Shows or hides soundobj from the saved "Sound" pref, toggles it on each sound() call, and saves
 * the new value.
 */
using UnityEngine;

public class PauseAnds : SettingP {
	
	public GameObject soundobj;// Use this for initialization
	void Start () {
		type = PlayerPrefs.GetInt ("Sound");
		if (type == 0) {
			
			soundobj.SetActive (false);
		} else {
			soundobj.SetActive (true);
		}
	}
	
	public void sound() {


		PlaySound.Psound.playsound (0);
		// Any value other than 1 becomes 1.
		if (type == 1) {
			
			type = 0;
			soundobj.SetActive (false);
		} else {
			
			type = 1;
			soundobj.SetActive (true);
		}

		PlayerPrefs.SetInt ("Sound", type);
	}


}
