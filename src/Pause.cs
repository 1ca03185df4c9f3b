/*
 * Pause menu: Start shows soundobj and musicobj for nonzero Sound and Music settings. sound and
 * music flip the inherited type and musicType, save them and play a click; quit and Home load
 * scenes through PreLoading.
 */
using UnityEngine;

public class Pause : PauseParent {
	public GameObject soundobj;
	public GameObject musicobj;

	void Start(){
		type = PlayerPrefs.GetInt("Sound");
		if(type==0){
			soundobj.SetActive(false);
		}else{
			soundobj.SetActive(true);
			}

		musicType = PlayerPrefs.GetInt("Music");
		if(musicType==0){
			musicobj.SetActive(false);
		    }else{
			musicobj.SetActive(true);
			}
		}

	public void quit(){
		PlaySound.Psound.playsound(0);
		PreLoading.instance.loadScene("Guan");
		}

	public void Home(){
		PlaySound.Psound.playsound(0);
		PreLoading.instance.loadScene("Start");
		}

	public void sound(){
		if(type==1){
			type = 0;
			soundobj.SetActive(false);
		}else{
			type = 1;
			soundobj.SetActive(true);
			}
		PlayerPrefs.SetInt("Sound",type);
		PlaySound.Psound.playsound(0);
		}

	public void music(){
		if(musicType == 1){
			musicType = 0;
			musicobj.SetActive(false);
		}else{
			musicType = 1;
			musicobj.SetActive(true);
			}
		// BgmController polls Music every frame, so saving it here starts or stops the music.
		PlayerPrefs.SetInt("Music",musicType);
		PlaySound.Psound.playsound(0);
		}
}
