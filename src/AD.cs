/*
 * Runs banner, interstitial and rewarded ads through configclient on Android and reports ad and
 * network statistics. The listener handlers only raise flags; the endless coroutines ScreenAdjianc
 * and jilijianc check those flags each frame and do the game-side work, such as starting the
 * success screen or paying a reward. pauseType is 1 after jili or a resume interstitial, 2 while
 * guangao's level-end interstitial runs, and 0 otherwise. init creates configclient, so it must
 * run before any other ad call; jiazaijili then repeats every 60 seconds and keeps hascash current
 * for Hascash.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AD : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static AD ad;
	public bool loadflag;
	public int pauseType;
	bool hascash;
	bool jilizcfinish;
	bool rewarddimiss;
	bool screenAdCallbackFlag = false;
	bool mynet = false;
	ConfigUtility.ConfigUtilityClient configclient;
	/// <summary>
	/// Makes the first loadRewardVideo call, the one from init, a no-op; every later call loads.
	/// </summary>
	bool loadRewardVideoFlag = false;
	void Start () {
		ad = this;
		DontDestroyOnLoad(this.gameObject);
		}

	public void init(){
		if(!ShareClass.IfNotAndroid()){
			configclient = new ConfigUtility.ConfigUtilityClient();
			// Banner size comes from the width in 160-dpi units: 1080 px at 480 dpi gives 360 and
			// the 50 size, and 2048 px at 264 dpi gives 1241 and the 90 size.
			float iud = Screen.dpi / 160.0f;
			
			ConfigUtility.ConfigUtilityClient.BannerSize si = ConfigUtility.ConfigUtilityClient.BannerSize.Banner_Height_50;
			int ww = (int)(Screen.width/iud);
			if(ww > 800){
				si = ConfigUtility.ConfigUtilityClient.BannerSize.Banner_Height_90;
			}
			
			configclient.setPreferedBannerSize(si);
			configclient.initialize();	

		}
		// GetInt returns 0 for a missing key, so banner and interstitial setup run unless hsales
		// was stored nonzero.
		if(PlayerPrefs.GetInt("hsales")==0){
			Loadbanner();
				if(!ShareClass.IfNotAndroid()){
					configclient.LoadInterstitial();
					configclient.interadListener.OnShow+= ( sender,  e) =>  
				{
					InterstitialAdCallback();
				};	
					configclient.interadListener.OnClick += interadListener_OnClick;
				}
		    StartCoroutine(ScreenAdjianc());
			}

		if(!ShareClass.IfNotAndroid()){
			configclient.rewardListener.OnFinishWithReward+= Instance_OnAdRewarded;
			configclient.rewardListener.OnDismiss += Instance_OnAdClosed;
			configclient.rewardListener.OnClick += rewardListener_OnClick;
			this.loadRewardVideo();	
		}
		
		Invoke("Jcwangluo",600);
		jiazaijili();

		StartCoroutine("jilijianc");
	}

	private void interadListener_OnClick(object sender, EventArgs e)
	{
		StasticsReporter.reportFullscreenAdsSkip (pauseType);
	}

	private void rewardListener_OnClick(object sender, EventArgs e)
	{
		StasticsReporter.reportVideo (2);
	}

	/// <summary>
	/// When an interstitial's OnShow has raised the flag, a level-end ad (pauseType 2) is finished
	/// by starting the success screen; NewCelue.adsTime then gets whole seconds since startup.
	/// </summary>
	IEnumerator ScreenAdjianc()	{
		while (true) {
			yield return null;
			if (screenAdCallbackFlag) {
				screenAdCallbackFlag = false;
				if (pauseType == 2) {
					this.loadflag = false;
					GameScene.single.startSuccesstor ();
					}
				StasticsReporter.reportFullscreenAds(this.pauseType);
				NewCelue.adsTime = (int)Time.realtimeSinceStartup;
				}
			}
		}

	/// <summary>
	/// Reports 0 when unreachable, 1 when reachable but cache has never found a loaded video, and 2
	/// once mynet is set.
	/// </summary>
	void Jcwangluo(){
		int state = 0;
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			if(mynet){
				state = 2;
			}else{
				state = 1;
				}
			}
		StasticsReporter.reportInternetConnect(state);
		}

	public void InterstitialAdCallback() { //回调
		screenAdCallbackFlag = true;
	}

    private void Instance_OnAdClosed(object sender, EventArgs e) {
		rewarddimiss = true;
	}

	private void Instance_OnAdRewarded(object sender, EventArgs e) {
		jilizcfinish = true;
		testEvent.Gaevent("激励回调");
	}

	public void Loadbanner(){
		if(PlayerPrefs.GetInt("hsales") != 0 || isSony()){
				return;
			}
			if(!ShareClass.IfNotAndroid()){
				configclient.ShowBanner (0, ConfigUtility.ConfigUtilityClient.BannerPosition.Bottom);
			}
	}

	private void loadRewardVideo(){
		if (!loadRewardVideoFlag) {
			loadRewardVideoFlag = true;
			return;
		}
		configclient.LoadRewardVideo ();	
	}

	void OnApplicationPause(bool isPause){
		if(!isPause){
			if(!ShareClass.IfNotAndroid()){
				PauseAD ();
			}
		}
	}

	bool isSony(){
		if(ShareClass.IfNotAndroid()){
			return false;
			}
		AndroidJavaObject jc = new AndroidJavaObject("com.fhc.myfc.MainActivity",new object[0]);
		string brand = jc.Call<string>("getDeviceBrand");
		return brand == "Sony"? true:false; 
		}


	public void cache(){

		StartCoroutine(_cache());
	}

	/// <summary>
	/// When nothing is loaded, this requests a load and clears hascash, so Hascash stays false
	/// until a later check succeeds.
	/// </summary>
	private IEnumerator _cache(){
		if(ShareClass.IfNotAndroid()){
			yield break;

		}
		bool rewardloaded = false;
		yield return StartCoroutine(configclient.IsRewardLoaded((value) => {
			rewardloaded = value;
		}));
		
		if (!rewardloaded){
			this.loadRewardVideo();
			hascash = false;
			testEvent.Gaevent("ADReward fail");
		}else{
			testEvent.Gaevent("ADReward success");
			hascash = true;
			mynet = true;
		}
		ShareClass.adevent();
	}

	/// <summary>
	/// Reschedules itself every 60 seconds, but checks the cache only while the stored play count
	/// is below chelue.freenumb.
	/// </summary>
	void jiazaijili(){
		int rewardPlays = PlayerPrefs.GetInt("jilibofangnum");
		if(rewardPlays<chelue.freenumb){
			cache();
			}

		Invoke("jiazaijili",60);
		}

	/// <summary>
	/// With freenumb 3 and jilibofangnum 3, this returns false even when a video is cached, unless
	/// ignoreLimit is true.
	/// </summary>
	public bool Hascash(bool ignoreLimit=false){
		if(!ignoreLimit){
			if(PlayerPrefs.GetInt("jilibofangnum")>=chelue.freenumb){
				return false;
				}
			}
		return hascash;
		}

	public void SetBannerViewState (bool show) {
		if(ShareClass.IfNotAndroid()){
			return;
			}
		configclient.SetBannerVisibility (show);
	}

	public void jili(){
		//播放
		hascash = false;
		pauseType = 1;
		StartCoroutine(configclient.ShowRewardAd(null));

		ShareClass.adevent();
		}

	/** 激励广告奖励处理 */
	IEnumerator jilijianc(){
		while(true){
			yield return null;
			// Finish is checked before dismiss, so when both arrive together the reward is paid
			// this frame and the reset below runs next frame, after jiangli has read the
			// ShareClass fields.
			if(jilizcfinish){
				jilizcfinish = false;
				if(choujiang.cj == null){
					   jiangli();
					}else{
						choujiang.cj.adafter();
						}
						StasticsReporter.reportVideo(1);
			}else if(rewarddimiss){
				//广告关闭
				rewarddimiss = false;
				ShareClass.jiliRewardIsJieshi = false;
				ShareClass.needJieShiWord = string.Empty;
				ShareClass.needJieShiWordAlist.Clear();
				ShareClass.isDoubleBonus = false;
				if(choujiang.cj!=null){
					choujiang.cj.guan();
					}
				}
			}
		}

	/// <summary>
	/// startSuccesstor runs at once off Android, when isplayAd says no, or when ShowInterstitial
	/// reports false into loadflag; on true, ScreenAdjianc calls it after OnShow.
	/// </summary>
	public IEnumerator guangao(){
		if(ShareClass.IfNotAndroid()){
			GameScene.single.startSuccesstor();
			yield break;
		}
		
		if(NewCelue.single.isplayAd()){
			pauseType = 2;
			yield return StartCoroutine(configclient.ShowInterstitial(0,(value) => {
				loadflag = value;
			}));

			if(!loadflag){
				GameScene.single.startSuccesstor();
			}
			
		}else{
			GameScene.single.startSuccesstor();
		}
	}

	/// <summary>
	/// A resume at pauseType 0 shows an interstitial and sets 1; a resume at 1 only resets it to 0,
	/// unless SetpauseTypeToZero has already done so.
	/// </summary>
	public void PauseAD(){
		if(PlayerPrefs.GetInt ("hsales") !=0 ||pauseType==2){
			return;
			}
		if(NewCelue.single!=null&&NewCelue.single.ScreenAdsinterval()<0){
			return;
			}
		if(pauseType == 0){
			pauseType = 1;
			if(configclient!=null){
				StartCoroutine(configclient.ShowInterstitial(1,SetpauseTypeToZero));
			}
		}else{
			pauseType = 0;
		}
		StartCoroutine(setBannerPos());
	}

	private IEnumerator setBannerPos() {
		yield return new WaitForSeconds (1);
		configclient.SetBannerPosition (0, ConfigUtility.ConfigUtilityClient.BannerPosition.Bottom);
	}

	/// <summary>
	/// A false result returns pauseType to 0, so the next resume can show an ad again.
	/// </summary>
	private void SetpauseTypeToZero(bool isReset){
		if(!isReset){
			pauseType = 0;
		}
	}

	/// <summary>
	/// A normal reward stores Freetime as now plus chelue.freetime minutes and raises
	/// jilibofangnum, the count compared with freenumb. A double bonus adds coins instead, and the
	/// remaining branch pays only when needJieShiWord is non-empty.
	/// </summary>
	void jiangli(){
		//发奖励
		if (ShareClass.jiliRewardIsJieshi == false) {
			if (ShareClass.isDoubleBonus == false) {

			string str;
			DateTime dt = DateTime.Now;
			str = dt.AddMinutes (chelue.freetime).ToString ("yyyy-MM-dd HH:mm:ss");
			PlayerPrefs.SetString ("Freetime", str);
			int rewardPlays = PlayerPrefs.GetInt ("jilibofangnum") + 1;
			PlayerPrefs.SetInt ("jilibofangnum", rewardPlays);
			
			jilijiangli.Open ();
			  } else {
				scjinbi.single.addcoin(ShareClass.DoubleBonusCoins,ShareClass.coinTrans);
				ShareClass.isDoubleBonus = false;
				}
		} else {
            if (!string.IsNullOrEmpty(ShareClass.needJieShiWord))
            {
                testEvent.Gaevent("解释词奖励回调");
                ShareClass.jiliRewardIsJieshi = false;
                string needword = ShareClass.needJieShiWord;
                List<int> needArlist = ShareClass.needJieShiWordAlist;
                testEvent.Gaevent("解释词" + needword);
				DictionaryBuy.FreeBuy();

				AfterVideoWatchGetJieShi.Open();
                ShareClass.needJieShiWord = string.Empty;
                ShareClass.needJieShiWordAlist.Clear();
            }
        }
    }

	/// <summary>
	/// configclient is created only under this same check in init.
	/// </summary>
	void OnDestroy()
	{
		if ( ! ShareClass.IfNotAndroid() ) 
		{
			configclient.CleanUp ();
		}
	}
}
