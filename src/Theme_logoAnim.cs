/*
 * Plays a logo frame animation. Awake loads the "Sprite/logoAnim" SpriteScriptableObject,
 * initialises it and copies its dictionary's sprites into the static loImgs list, in the
 * dictionary's enumeration order. Start runs StartLogoAnim, which after 5 s shows a new frame
 * every 0.04 s and hides saoguang while frames play. After the last frame it waits 2 s, shows
 * saoguang, waits 3.5 s and starts again from the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Theme_logoAnim : MonoBehaviour {
    public static List<Sprite> loImgs = new List<Sprite>();
    static Dictionary<string, Sprite> logoSpritedir = new Dictionary<string, Sprite>();
    Image spr;
    public GameObject saoguang;
    private void Awake()
    {
        SpriteScriptableObject s = Resources.Load<SpriteScriptableObject>("Sprite/logoAnim");
        s.Init();
        logoSpritedir = s.nameSpriteDir;
        // loImgs is static, so it is emptied before this Awake adds the frames.
        loImgs.Clear();
        foreach(string key in logoSpritedir.Keys)
        {
            loImgs.Add(logoSpritedir[key]);
        }
    }
    void Start()
    {
        spr = transform.GetComponent<Image>();
        StartCoroutine(StartLogoAnim());
    }
    IEnumerator StartLogoAnim()
    {
        yield return new WaitForSeconds(5);
        int n = 0;
        while(true)
        {
            if(saoguang.activeSelf)
            {
                saoguang.SetActive(false);
            }
            // loImgs needs at least one sprite for this index to be valid.
            spr.sprite = loImgs[n++];
            // The reset happens after the last frame is shown.
            if(n >= loImgs.Count)
            {
                n = 0;
                yield return new WaitForSeconds(2);
                saoguang.SetActive(true);
                yield return new WaitForSeconds(3.5f);
            }
            yield return new WaitForSeconds(0.04f);
        }
    }
}
