/*
 * Settings panel with the same sound and music toggles as Pause, plus a language flag. Start
 * subscribes to ShareClass.changeEvent and calls the handler once to show the current language,
 * and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : setsecendP {

	public GameObject soundobj;
	public GameObject musicobj;
	public Image langueIm;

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
			ShareClass.changeEvent+=new DelSendMsg(ShareClass_changeEvent);
			ShareClass_changeEvent();

		}

		void ShareClass_changeEvent(){
			// Contryspr is indexed directly by ShareClass.languageNow.
			langueIm.sprite = Contryspr[ShareClass.languageNow];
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
		PlayerPrefs.SetInt("Music",musicType);
		PlaySound.Psound.playsound(0);
		}

	void OnDestroy(){
	// A new delegate for the same target and method compares equal, so this removes the handler
	// added in Start.
	ShareClass.changeEvent-=new DelSendMsg(ShareClass_changeEvent);
		}
}
