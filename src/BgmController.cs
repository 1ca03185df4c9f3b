using UnityEngine;

public class BgmController : MonoBehaviour {
	public AudioSource AS;
	int type;
	// Use this for initialization
	void Start () {
		AS.clip = PlaySound.bgm;
		type = PlayerPrefs.GetInt("Music");
		if(type==1){
			AS.Play();
		}else{
			AS.Stop();
			}
	}
	
	// Update is called once per frame
	void Update () {
		// Polls the stored setting every frame so changes made on any settings panel take effect
		// here.
		if(PlayerPrefs.GetInt("Music")!=type){
			if(PlayerPrefs.GetInt("Music")==1){
				type = 1;
				AS.Play();
			}else{
				type = 0;
				AS.Stop();
				}
			}
	}
}
