/*
 * When NewCelue allows it, the settings label shows SaveOut or Data Save depending on Fbislogin;
 * otherwise the help object replaces that button.
 */
using UnityEngine;
using UnityEngine.UI;
public class setsecendP : SettingP {
	public Text fbtext;
	public GameObject fbobj;
	public GameObject helpobj;

	protected override void init ()
	{
		if (NewCelue.single.fbactive ()) {
			if (Myfb.single.Fbislogin)
			{
				fbtext.text = Language.LanguageService.Instance.GetStringByKey ("SaveOut","");
			}
			else
			{
				fbtext.text = Language.LanguageService.Instance.GetStringByKey("Data Save", "");
			}
		} else {
			helpobj.SetActive (true);
			fbobj.SetActive (false);

		}
	}
}
