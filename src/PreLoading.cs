/*
 * Keeps a name-keyed cache of prefab Transforms loaded from Resources, using the path
 * Prefabs\old\name when ShareClass.Theme is ThemeType.normal and Prefabs\theme\Theme_name
 * otherwise. Names reach the cache in three groups: the fixed namearr list, names registered with
 * GlobalandTimeAdd that outlive scene changes, and per-scene names registered with ScenePreAdd.
 * Every group is filled by the Preloadable coroutine, which uses the static needtoload list and
 * the cache to skip names already pending or loaded. When the theme changes, init empties the
 * cache and queues namearr and GlobalandTime again. gettranForname reads the cache and falls back
 * to a synchronous load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreLoading : MonoBehaviour {
    //不用工具类来splite
    string[] namearr = new string[] { "big","small","mianb","qustitem","Weekqustitem","Shangc","TaskPanl","Setting",
         "Pause","VideoWatch","box7","Spesale" };

    public static bool isShangcLoadEnd = false;
    public static bool isTaskpanlLoadEnd = false;
    List<string> GlobalandTime = new List<string>();
    List<string> Scenearr = new List<string>();
    /// <summary>
    /// Names whose async load is in flight; static, so every PreLoading instance sees the same
    /// pending set.
    /// </summary>
    public static List<string> needtoload = new List<string>();
    
    //资源缓存
    Dictionary<string, Transform> pretran = new Dictionary<string, Transform>();
    /// <summary>
    /// -1 means init has not run yet; afterwards it holds 0 or 1 so a theme change can be detected.
    /// </summary>
    int theme = -1;
    void Start() {
      _instance=this;
        DontDestroyOnLoad(gameObject);
    }
    void init() {
        // Theme values of zero or below map to 0 and all others to 1. Example: theme was 0 and
        // ShareClass.Theme is now 2, so newTheme is 1, the cache is emptied and both lists reload
        // under the new path.
        int newTheme = ShareClass.Theme <= 0 ? 0 : 1;
        if (theme != -1) {
            if (newTheme == theme) {
                return;
            } else {
                pretran.Clear();
            }
        }
        theme = newTheme;
        int i = namearr.Length;
        for (int ii = 0; ii < i; ii++) {
            StartCoroutine(Preloadable(namearr[ii]));
        }
        i = GlobalandTime.Count;
        for (int ii = 0; ii < i; ii++) {
            StartCoroutine(Preloadable(GlobalandTime[ii]));
        }
    }
    public void LoadResource(string name) {
        // Synchronous load that overwrites any cached entry for the name.
        GameObject g = Resources.Load(string.Format("Prefabs\\{0}{1}", ShareClass.Theme == ThemeType.normal ? "old\\" : "theme\\Theme_", name)) as GameObject;
        pretran[name] = g.GetComponent<Transform>();
    }
    IEnumerator Preloadable(string name) {
        if (!needtoload.Contains(name) &&!pretran.ContainsKey(name)) {
            needtoload.Add(name);
            // The theme is read for the path only after this one-frame wait, so a load queued just
            // before a theme change uses the new theme.
            yield return null;
            ResourceRequest request = Resources.LoadAsync(string.Format("Prefabs\\{0}{1}", ShareClass.Theme == ThemeType.normal ? "old\\" : "theme\\Theme_", name));
            yield return request;
            if (request != null) {
                GameObject g = request.asset as GameObject;
                pretran[name] = g.GetComponent<Transform>();
            }
            // Clearing the pending mark lets a later request load this name again once it has been
            // removed from the cache.
            for (int ii = 0; ii < needtoload.Count; ii++) {
                if (needtoload[ii] == name) {
                    needtoload.Remove(needtoload[ii]);
                }
            }
        }
    }

    /// add remove  uitopbarshangc  special
    /// 用于一些游戏场景不变的情况资源
    public void GlobalandTimeAdd(string name) {
        if (GlobalandTime.Contains(name)) {
            return;
        }
        // The load starts before the name joins the list; a name already in the list is ignored,
        // so repeat calls start no second load.
        StartCoroutine(Preloadable(name));
        GlobalandTime.Add(name);
    }
    public void GlobalandTimeRemove(string name) {
         GlobalandTime.Remove(name);
        // Dropping the cache entry as well makes a later gettranForname fall back to a synchronous
        // load.
        pretran.Remove(name);
    }
    public void ScenePreAdd(string name) {
        // init runs only from here, so namearr is first loaded on the first scene registration and
        // the theme is checked again on each one.
        init();
        if (Scenearr.Contains(name)) {
            return;
        }
        StartCoroutine(Preloadable(name));
        Scenearr.Add(name);
    }
    //get transform group
    //if 为加载 则通过resource加载
    public Transform gettranForname(string name) {
        if (pretran.ContainsKey(name)) {
            return pretran[name];
        } else {
            // A miss loads synchronously and does not store the result in the cache.
            return loadpreforName(name);
        }
    }
    Transform loadpreforName(string name) {
      return  Resources.Load<Transform>(string.Format("Prefabs\\{0}{1}", ShareClass.Theme == ThemeType.normal ? "old\\" : "theme\\Theme_", name));
    }
    //clear
    public void loadScene(string name) {
        SceneClear();
      SceneManager.LoadScene(name);
    }
    public void SceneAsync() {
        SceneClear();
    }
    public void DailychallengeYd() {
        string name = "dailyOpen";
        // dailyOpen is preloaded only for a non-normal theme while PlayerPrefs has no
        // ShareClass.DAILYDATE key; in every other case its cache entry is dropped.
        if (ShareClass.Theme != ThemeType.normal && !PlayerPrefs.HasKey(ShareClass.DAILYDATE)) {
            if (pretran.ContainsKey(name)) {
                return;
            }
            StartCoroutine(Preloadable(name));
        } else {
            pretran.Remove(name);
        }
    }
    void SceneClear() {
    }
    public void SceneClearPublic() {
        int scenearrLength = Scenearr.Count;
        for (int ii = 0; ii < scenearrLength; ii++) {
            // Only scene-group entries are removed; namearr and GlobalandTime entries stay cached.
            pretran.Remove(Scenearr[ii]);
        }
        Scenearr.Clear();
    }
    public void SceneClearAll() {
        // The lists and theme stay as they are, so init reloads nothing until the theme changes.
        pretran.Clear();
    }
    //instance
    private static PreLoading _instance;

    public static PreLoading instance {
        get {
            if (null == _instance) {
                GameObject gameObj = new GameObject("PreLoadobj");
                DontDestroyOnLoad(gameObj);
                // Created on first access when Start has not yet registered an instance, and kept
                // across scene loads.
                _instance = gameObj.AddComponent<PreLoading>();
            }
            return _instance;
        }
    }
}
