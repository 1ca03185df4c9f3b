/*
 * Runs the splash screen. It loads the theme's start scene in the background but holds it back
 * until a remote config is downloaded or taken from a cache or bundled fallback and applied to
 * NewCelue. For the normal theme the scene is allowed to show as soon as the config step ends.
 * Other themes animate a fill bar through two phases before the switch. The isUpdateFinish and
 * process fields are shared by the bar coroutine and Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Server.Data;
using Language;

public class Splash : MonoBehaviour {

    public Sprite bj;

    public GameObject[] obj;

    public Image bjim;

    private AsyncOperation async;

    public GameObject loadingdian; 
    public Image jinduImg;

    public Image jinduBar;

    /// <summary>
    /// Set only when SetUpdateConfig accepts a config; it decides whether the bar animates its
    /// second phase.
    /// </summary>
    private bool isUpdateFinish = false;
	/// <summary>
	/// Bar fill from 0 to 1, starting at 0.1.
	/// </summary>
	private float process = 0.1f;
    void Start()
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        Input.multiTouchEnabled = false;
        GameData.Start();
        BonusRewardManager.InheritBonusNum();
        ShareClass.Theme = PlayerPrefs.GetInt("Themetype");
        string senceStr;
        if (ShareClass.Theme != ThemeType.normal)
        {
            loadingdian.SetActive(false);
            senceStr = "Start2";
        }
        else
        {
            obj[0].SetActive(false);
            obj[1].SetActive(true);
            loadingdian.SetActive(true);
            jinduImg.gameObject.SetActive(false);
            bjim.sprite = bj;
            senceStr = "Start";
        }
        PreLoading.instance.ScenePreAdd("Shangc");
        async = SceneManager.LoadSceneAsync(senceStr);
        // The loaded scene stays inactive until Init sets this to true, so the splash stays
        // visible while the config loads.
        async.allowSceneActivation = false;
        if (ShareClass.Theme != ThemeType.normal)
        {
            // The bar is only animated for non-normal themes, and Init continues the same process
            // value later.
            StartCoroutine(SliderMove());
        }        
        StartCoroutine(Init());
    }

    IEnumerator SliderMove()
    {
        var ws = new WaitForSeconds(0.02f);
        // Rises 0.01 every 0.02 s, so reaching 0.6 from 0.1 takes about 50 steps, or roughly one
        // second; it stops early once the config is applied.
        while (process<0.6f && !isUpdateFinish)
        {
            process += 0.01f;
            jinduBar.fillAmount = process;
            yield return ws;
        }
    }

    IEnumerator preload(string str)
    {

        async = SceneManager.LoadSceneAsync(str);
        async.allowSceneActivation = false;

        yield return new WaitForSeconds(0.5f);
        PreLoading.instance.ScenePreAdd("Shangc");
    }

    IEnumerator Init()
    {
        NewCelue clue = new NewCelue();
        yield return UpdateApp();
        // Taken after the config step, once the splash canvas has its laid-out size.
        GameMatch.canvasSize = bjim.rectTransform.rect.size;
        if (ShareClass.Theme == ThemeType.normal)
        {
            // The normal theme does no bar animation and switches as soon as the config step ends.
            async.allowSceneActivation = true;
        }
        else
        {
            var ws02 = new WaitForSeconds(0.02f);
            var ws01 = new WaitForSeconds(0.01f);
            // Finishes the first phase if the config arrived before SliderMove reached 0.6, then
            // pauses briefly.
            if (process<0.6f)
            {
				while (process<0.6)
				{
					process += 0.01f;
					jinduBar.fillAmount = process;
					yield return ws02;
				}
				yield return new WaitForSeconds(0.2f);
            }
            // Runs only if a config was accepted; otherwise the bar skips straight from 0.6 to
            // full.
            while (process<1 && isUpdateFinish)
            {
                process += 0.05f;
                jinduBar.fillAmount = process;
                yield return ws01;
            }
            // Makes sure the bar shows full, since 0.05 steps can stop short of or go past 1.
            jinduBar.fillAmount = 1;
            yield return new WaitForEndOfFrame();
            // Waits a frame so the full bar is drawn before the scene switches.
            async.allowSceneActivation = true;
        }
            
    }


    private IEnumerator UpdateApp()
    {
        WWW www;
        if (ShareClass.TestMode)
        {
            www = new WWW("http://203.0.113.10/WordServer/space_test.json");
        }
        else
        {
            www = new WWW("http://203.0.113.10/WordServer/space_config.json");
        }
        // Test mode reads a separate config file; both URLs go through the same callback.
        yield return zbUtil.MonoBeahaviorUtil.DoHttpRequest(this, www, success =>
        {
            string text = string.Empty;
			if (success)
			{
                    // Drops the first three bytes of the response before decoding it as UTF-8.
                    text = System.Text.Encoding.UTF8.GetString(www.bytes, 3, www.bytes.Length - 3);
                if (!string.IsNullOrEmpty(text))
                {
                    SetUpdateConfig(text);
                }
			}
            var fileName = "space_config";
            var uri = Application.persistentDataPath + "/" + fileName;
            // If no config has been accepted, the cached copy in persistentDataPath is tried, then
            // the bundled BeanConfig resource.
            if (NewCelue.single.config == null)
            {
                var beanText = string.Empty;
                if (System.IO.File.Exists(uri))
                {
                    beanText = System.IO.File.ReadAllText(uri);
                }
                // An empty or missing cache file falls back to the bundled config.
                if (string.IsNullOrEmpty(beanText))
                {
                    beanText = Resources.Load<TextAsset>("Config/BeanConfig").text;//本地
                }
                SetUpdateConfig(beanText);
            }
            else
            {
                // The downloaded text is cached only when a config is in place and the request
                // succeeded, so the next launch without network can still use it.
                if (success)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        System.IO.File.WriteAllText(uri, text);
                    }
                }
            }
        });
    }

    private void SetUpdateConfig(string json)
    {
        var config = JsonUtility.FromJson<ConfigClass>(json);
        // A config lacking Update or Strategies is ignored, which leaves isUpdateFinish false.
        if (config != null && config.Update != null && config.Strategies != null)
        {
            NewCelue.single.config = config;
            NewCelue.single.init();
            isUpdateFinish = true;
        }
    }
}
