/*
 * Links a player's social login to a remote save and reconciles it with local progress stored in
 * PlayerPrefs. Login or SynchronizeData builds a snapshot of the local save, GetUserInfo encodes
 * it and sends it to the server, and the decoded reply is compared per language. Depending on
 * which side is ahead, the local save is overwritten, the server is updated, or DateSavePanl asks
 * the player to choose. Levels travel as finished count plus one, so 1 means no progress for that
 * language. contryarr and CountOfLanguage share indices with the ShareClass key arrays and with
 * DateSavePanl's data array.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using zbUtil;

public class Myfb : MonoBehaviour
{
    private const string FACEBOOK_KEY = "facebook_id";
    private string facebookid;  //FB now saved ID
    public static Myfb single;
    private string loginId;
    /// <summary>
    /// False whenever NewCelue.single.fbactive() is false; otherwise true only once an id has been
    /// saved, which also caches it in facebookid.
    /// </summary>
    public bool Fbislogin {
        get
        {
            if(!NewCelue.single.fbactive())
            {
                return false;
            }
            else
            {
                if (PlayerPrefs.HasKey(FACEBOOK_KEY))
                {
                    facebookid = PlayerPrefs.GetString(FACEBOOK_KEY);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 初始化fb
    /// </summary>
    private void Start()
    {
        single = this;
        if (!FB.IsInitialized)
        {
            FB.Init(OnInitComplete, OnHideUnity);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }
    }

    private void OnInitComplete()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            if (AccessToken.CurrentAccessToken != null)
            {
            }
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
    }

    /// <summary>
    /// FB相关逻辑
    /// </summary>
    public void Login()
    {
        // Sets the ad pause type before the login flow, which may leave the app for the login
        // screen.
        AD.ad.pauseType = 1;
        StasticsReporter.reportFacebookClickTimes();
        if (FB.IsLoggedIn)
        {
            AccessToken aToken = AccessToken.CurrentAccessToken;
            LoginMyServer(aToken);
        }
        else
        {
            var permissions = new List<string>() { "public_profile", "email", "user_friends" };//设置权限描述  
            FB.LogInWithReadPermissions(permissions, result => {AuthCallback(result);});
        }
    }
    
    private void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            var aToken = AccessToken.CurrentAccessToken;
            // GetString returns an empty string when no id is saved, so a first login also counts
            // as an account change.
            string saveKey = PlayerPrefs.GetString(FACEBOOK_KEY);
            if (saveKey != aToken.UserId)
            {
                StasticsReporter.reportFacebookaccounts();
            }
            PlayerPrefs.SetString(FACEBOOK_KEY, aToken.UserId);
            LoginMyServer(aToken);
        }
        else
        {
            // Even when the result reports no login, a token carrying a user id is still used;
            // only without one does the failure panel open with 2.
            var aToken = AccessToken.CurrentAccessToken;
            if (aToken!=null && !string.IsNullOrEmpty(aToken.UserId))
            {
                LoginMyServer(aToken);
            }
            else
            {
                FbSavepanl.open(2);
            }
        }
    }

    private void LoginMyServer(AccessToken aToken)
    {
        // Always sends the current local snapshot with type "login", the only type that opens the
        // "in sync" panel when nothing differs.
        GetUserInfo(aToken.UserId, GetCurrentUserInfo(), "login");
    }

    private void GetUserInfo(string userId, UserInfo userInfo, string operatorType)
    {
        var body = new JSONObject(JSONObject.Type.OBJECT);
        body.AddField("id", userId);
        // Writes one field per language key from contryarr, so CountOfLanguage must not exceed its
        // length.
        for (int i = 0; i < CountOfLanguage; i++)
        {
            body.AddField(contryarr[i], userInfo.levelarr[i]);
        }
        body.AddField("coins", userInfo.Coins);
        body.AddField("iap", userInfo.iap);
        body.AddField("type", operatorType);
        string rawJson = body.ToString();
        string crypt = encrypt(rawJson);
        // The handler runs only on success; a failed request, an empty body or a reply that does
        // not parse to an object ends here without changes.
        StartCoroutine(HttpGet("http://203.0.113.10/cgi-bin/WordServer/space.py?info=" + crypt, result =>
        {
            if (result.Sucess)
            {
                testEvent.Gaevent(userId);
                if (string.IsNullOrEmpty(result.Text)) return;
                string decoded = decrypt(result.Text);
                var resultJson = new JSONObject(decoded);
                if (!resultJson.IsObject) return;
                bool hasError = resultJson.HasField("error");
                // Slots 0 to 9 hold server levels, slots 10 and 11 are filled with coins and iap
                // only in the conflict branch; languages missing from the reply stay 0 and set no
                // flag.
                int[] FbFinishnumArr = new int[CountOfLanguage+2];
                int maxlevel = 0;
                bool FbIsNewer = false;
                bool PlayerIsNewer = false;
                for (int i = 0; i < contryarr.Length; i++)
                {
                    string id = contryarr[i];
                    if (resultJson.HasField(id))
                    {
                        testEvent.Gaevent("resultJson.HasField(key):" + id);
                        JSONObject nextLevel = resultJson.GetField(id);
                        if (!nextLevel.IsNumber) continue;
                        FbFinishnumArr[i] = (int)nextLevel.i;
                        int PlayerfinishNum = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
                        // Local finished count is compared with the server level minus one; e.g.
                        // local 5 against server 4 (finished 3) marks the player newer, local 2
                        // against server 8 marks the server newer.
                        if (PlayerfinishNum > FbFinishnumArr[i] - 1)
                        {
                            PlayerIsNewer = true;
                        }
                        else if (PlayerfinishNum < FbFinishnumArr[i] - 1)
                        {
                            FbIsNewer = true;
                        }
                        // Tracks the highest finished count on the server, used below to decide
                        // which guide flags to set.
                        if (maxlevel < FbFinishnumArr[i] - 1) maxlevel = FbFinishnumArr[i] - 1;
                    }
                }
                // Coins and iap are not compared, so equal levels count as in sync even if they
                // differ.
                if (!PlayerIsNewer && !FbIsNewer)//player==fb
                {
                    if (operatorType == "login")
                    {
                        FbSavepanl.open(1);
                    }
                }
                else if (FbIsNewer && !PlayerIsNewer)
                {
                    //本地存档比较老
                    for (int i = 0; i < contryarr.Length; i++)
                    {
                        // A server value of 1 means no server progress, so that language keeps its
                        // local data.
                        if (FbFinishnumArr[i] == 1) continue;//fb无存档则选择本地存档
                        int PlayerFinishNum = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
                        if (PlayerFinishNum < FbFinishnumArr[i] - 1)
                        {
                            PlayerPrefs.SetInt(ShareClass.FinishnumArr[i], FbFinishnumArr[i] - 1);
                            PlayerPrefs.SetInt(ShareClass.NowlArr[i], FbFinishnumArr[i] - 1);
                            PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[i]);
                        }
                    }
                    dealwithYd(maxlevel);
                    // Uses slot 0 only, the first language in contryarr.
                    if (FbFinishnumArr[0] > 12) PlayerPrefs.SetInt("havedicyd", 1);
                    // Server coins replace local coins outright, without comparison.
                    if (resultJson.HasField("coins"))
                    {
                        JSONObject nextCoin = resultJson.GetField("coins");
                        if (nextCoin.IsNumber)
                        {
                            int myCoin = (int)nextCoin.i;
                            PlayerPrefs.SetInt("Totalcoin", myCoin);
                            scjinbi.bucAddcoin(0);
                        }
                    }
                    if (resultJson.HasField("iap"))
                    {
                        JSONObject nextNoAd = resultJson.GetField("iap");
                        if (nextNoAd.IsNumber)
                        {
                            var myNoAd = (int)nextNoAd.i;
                            PlayerPrefs.SetInt("hsales", myNoAd);
                            if (myNoAd>0) AD.ad.SetBannerViewState(false);
                        }
                    }
                    ShareClass.loginGx();
                    FbSavepanl.open(1);
                }
                else if (PlayerIsNewer && !FbIsNewer)
                {
                    //fb比较老
                    SynchronizeData("update");
                    FbSavepanl.open(1);
                }
                else
                {
                    // Both sides are ahead in at least one language, so coins and iap go into the
                    // extra slots and the player decides in DateSavePanl.
                    if (resultJson.HasField("coins"))
                    {
                        JSONObject nextCoin = resultJson.GetField("coins");
                        if (nextCoin.IsNumber)
                        {
                            int myCoin = (int)nextCoin.i;
                            FbFinishnumArr[CountOfLanguage] = myCoin;
                        }
                    }
                    if (resultJson.HasField("iap"))
                    {
                        JSONObject nextIAP = resultJson.GetField("iap");
                        if (nextIAP.IsNumber)
                        {
                            int myIAP = (int)nextIAP.i;
                            FbFinishnumArr[CountOfLanguage + 1] = myIAP;
                        }
                    }
                    DateSavePanl.Open(FbFinishnumArr);
                }
            }
        }));
    }

    /// <summary>
    /// Each threshold is checked on its own, e.g. level 25 sets huaciyd, hintyd and buykeyyd4_6 but
    /// not mulhintLV.
    /// </summary>
    private void dealwithYd(int level)
    {
        if (level > 1) PlayerPrefs.SetInt("huaciyd", 1);
        if (level > 20) PlayerPrefs.SetInt("hintyd", 1);
        if (level > 29) PlayerPrefs.SetInt("mulhintLV", 1);
        if (level > 16) PlayerPrefs.SetInt("buykeyyd4_6", -1);
    }


    // 客户端解密 get 
    private string decrypt(string text)
    {
        // Undoes encrypt: URL-unescape, reverse only the characters before the first '=', keep the
        // padding at the end, then Base64-decode as UTF-8.
        string Base64 = WWW.UnEscapeURL(text);
        int index = Base64.IndexOf("=", StringComparison.OrdinalIgnoreCase);
        string Base132;
        if (index == -1)
        {
            Base132 = Reverse(Base64);
        }
        else
        {
            Base132 = Reverse(Base64.Substring(0, index)) + Base64.Substring(index);
        }
        string orig = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(Base132));
        return orig;
    }

    /// <summary>
    /// 获取当前客户端存档的信息
    /// </summary>
    /// <returns></returns>
    private UserInfo GetCurrentUserInfo()
    {
        UserInfo myData = new UserInfo();
        myData.Coins = PlayerPrefs.GetInt("Totalcoin");
        for (int i = 0; i < CountOfLanguage; i++)
        {
            // Stored plus one to match the server convention, so a language with nothing finished
            // is sent as 1.
            myData.levelarr[i] = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]) + 1;
        }
        myData.iap = PlayerPrefs.GetInt("hsales");
        return myData;
    }

    /// <summary>
    /// The order must match DateSavePanl's contry list and the ShareClass key arrays, since all are
    /// indexed together.
    /// </summary>
    private string[] contryarr = new string[]
    {
        "level_us",
         "level_de",
         "level_fr",
         "level_it",
         "level_es",
         "level_nl",
         "level_da",
         "level_pt",
         "level_pl",
         "level_se" };

    /// <summary>
    /// Loops use this and contryarr.Length interchangeably, so both must stay 10.
    /// </summary>
    private static int CountOfLanguage = 10;

    private class UserInfo
    {
        public int Coins;
        public int iap;
        public int[] levelarr = new int[CountOfLanguage];

        /// <summary>
        /// Equal only for the exact same type with the same per-language levels, coins and iap.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null || obj.GetType() != typeof(UserInfo))
            {
                return false;
            }
            var userInfo = obj as UserInfo;
            for (int i = 0; i < CountOfLanguage; i++)
            {
                if (levelarr[i] != userInfo.levelarr[i])
                {
                    return false;
                }
            }
            return Coins == userInfo.Coins && iap == userInfo.iap;
        }
    }
    // encrypt utils
    string encrypt(string text)
    {
        // Base64 of the UTF-8 text with the characters before the padding reversed; e.g. "QUI="
        // becomes "IUQ=". The result is URL-escaped because it is sent as a query value.
        string base64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
        int index = base64.IndexOf("=", StringComparison.OrdinalIgnoreCase);
        string reverse;
        if (index == -1)
        {
            reverse = Reverse(base64);
        }
        else
        {
            reverse = Reverse(base64.Substring(0, index)) + base64.Substring(index);
        }
        reverse = WWW.EscapeURL(reverse);
        return reverse;
    }

    //逆序方法	
    public static string Reverse(string s)
    {
        char[] charArray = s.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }

    private IEnumerator HttpGet(string url, Action<MyServerHttpResponse> handler)
    {
        WWW www = new WWW(url);
        // The handler is called once, carrying the response text only when the request succeeded.
        yield return MonoBeahaviorUtil.DoHttpRequest(this, www, (requstSuccess) => {
            MyServerHttpResponse res;
            if (requstSuccess)
            {
                res = new MyServerHttpResponse
                {
                    Sucess = true,
                    Text = www.text
                };
            }
            else
            {
                res = new MyServerHttpResponse
                {
                    Sucess = false
                };
            }
            handler(res);
        });
    }

    private class MyServerHttpResponse
    {
        public bool Sucess;
        public string Text;
    }


    public void Logout()
    {
        FB.LogOut();
        // Removing the saved id makes Fbislogin false, so SynchronizeData does nothing until the
        // next login.
        PlayerPrefs.DeleteKey(FACEBOOK_KEY);
    }

    /// <summary>
    /// Type is "update" or "force"; with either, matching data opens no panel.
    /// </summary>
    public void SynchronizeData(string type = "update")
    {
        // Any exception, such as a null access token, is swallowed, so callers never see a
        // failure.
        try
        {
            if (!Fbislogin)
            {
                return;
            }
            var userInfo = GetCurrentUserInfo();
            GetUserInfo(AccessToken.CurrentAccessToken.UserId, userInfo, type);
        }
        catch
        {
        }
    }

}
