/*
 * Lets the player type a gift code, sends it in an HTTP GET and reads a coin amount from the reply
 * text. Confirm sets the shared fields NetWorkReachable, Getcoin and CoinNum, then closes the
 * panel with backAction. The callback override reads those fields to choose a follow-up: the
 * disconnect panel or the coin reward panel. The input field is locked while a request is pending
 * and unlocked on every reply path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class GiftCodePanel : tanchuang {

	public Text codeWordText; 
	public InputField CodeInputField;
	private int CoinNum; 
	/// <summary>
	/// Both Getcoin and CoinNum above zero are needed before callback opens the reward panel.
	/// </summary>
	private bool Getcoin;
	private bool NetWorkReachable;

	public  static void  Open()
	{
		CreatPrefabsForName ("GiftCodePanel", 0f, true);
	}

	// Use this for initialization
	void Start () {
		CoinNum = 0;
		Getcoin = false;
		CodeInputField.ActivateInputField();
		NetWorkReachable = true;
	}


	/// <summary>
	/// The disconnect check comes first, so a failed reachability test never shows a reward.
	/// NetWorkReachable is set back to true only in Start.
	/// </summary>
	protected override void callback()
	{
		ShareClass.zhepanlset (false);

		if (NetWorkReachable == false) {
			NetworkDisconnect.Open ();
			return;
		}
		if (Getcoin == true && CoinNum > 0) {
			GiftCoinPanel.Open(CoinNum);
		}

	}

	public void guan()
	{
		PlaySound.Psound.playsound(0);    
		// Clearing Getcoin means closing by hand or with back shows no reward.
		Getcoin = false;
		backAction(transform, 0f);
	}

	void OnEnable()
	{
		nowPopup = this;
	}

	public override void tyback()
	{
		base.tyback();
		guan();
	}

	public void Confirm()
	{
		PlaySound.Psound.playsound(0);    
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			NetWorkReachable = false;
			backAction(transform, 0f);
			return;
		}
		if (CodeInputField.text != null)
		{
			CodeInputField.interactable = false;
			Debug.Log ("inputCodeText.text:"+CodeInputField.text);

			StartCoroutine(HttpGet("http://203.0.113.10/cgi-bin/WordServer/giftcode.py?code=" + CodeInputField.text,result => {
				if (result.Sucess)
				{
					string decodeJson = result.Text;
					Debug.Log ("decodeJson:"+decodeJson);

					// Any reply containing "error" anywhere counts as a wrong code.
					bool wrong = decodeJson.Contains("error");

					if (wrong || string.IsNullOrEmpty(decodeJson))
					{	
						showCodeWrong(1);
						CodeInputField.interactable = true;
					}else {
						// The second-to-last piece is taken as the coin amount, e.g. "a:50L}"
						// splits into "a", "50", "}" and gives 50. int.Parse throws if that piece
						// is not an integer.
						string[] tempStr = decodeJson.Split(new char[] {':', 'L'});
						string coinNum = tempStr[tempStr.Length - 2];
						CodeInputField.interactable = true;
						Getcoin = true;
						CoinNum = int.Parse(coinNum);

						backAction(transform, 0f);
					}
				}
				else
				{
					CodeInputField.interactable = true;
				}
			}));

		}

	}

	public void showCodeWrong(int type) {
		switch (type)
		{
		case 1://gift code
			codeWordText.text = Language.LanguageService.Instance.GetStringByKey("Wrong Code");
			break;
		default:
			codeWordText.text = Language.LanguageService.Instance.GetStringByKey("Wrong Code");
			break;
		}
	}

	public void hideCodeWrong() {
		if (codeWordText.text.Length == 0)
		{
			return;
		}
		codeWordText.text = string.Empty;

	}

	/// <summary>
	/// Base64 with the part before any '=' padding reversed, e.g. "abc" gives "YWJj", then "jJWY";
	/// "a" gives "YQ==", then "QY==".
	/// </summary>
	private string encrypt(string text) {
		string result = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
		int i = result.IndexOf("=",StringComparison.Ordinal);
		if (i == -1)
		{
			result = Reverse(result);
		}else {
			result = Reverse(result.Substring(0, i)) + result.Substring(i);
		}

		result = WWW.EscapeURL(result);
		return result;
	}

	public static string Reverse(string s)
	{
		char[] charArray = s.ToCharArray();
		Array.Reverse(charArray);
		return new string(charArray);
	}

	IEnumerator HttpGet(string url, Action<MyServerHttpResponse> handler) {

		WWW www = new WWW (url);

		yield return zbUtil.MonoBeahaviorUtil.DoHttpRequest (this, www, (requstSuccess) =>
			{
				MyServerHttpResponse result;
				if(requstSuccess)
				{
					// A failed request passes Sucess false and a null Text.
					result = new MyServerHttpResponse {Sucess = true, Text = www.text};

				}else
				{
					result = new MyServerHttpResponse {Sucess = false};
				}

				handler(result);
			});
	}

	/// <summary>
	/// Reversal is its own inverse, so this undoes encrypt by unescaping, re-reversing the same
	/// part and Base64-decoding.
	/// </summary>
	string decrypt(string text) {
		string result = WWW.UnEscapeURL(text);
		int i = result.IndexOf("=",StringComparison.Ordinal);
		if (i == -1)
		{
			result = Reverse(result);
		}else {
			result = Reverse(result.Substring(0, i)) + result.Substring(i);
		}
		var str = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String (result));
		return str;
	}

	class MyServerHttpResponse
	{
		public bool Sucess;
		public string Text;
	}

}
