/*
 * Loads sprite dictionaries from SpriteScriptableObject assets under Resources "Sprite/". The
 * language dictionary is replaced on each load, while scene sprites accumulate across loads until
 * cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class MySprite {//地区的精灵图片用字典的
    static Dictionary<string, Sprite> ScenSpritedir = new Dictionary<string, Sprite> ();
    static Dictionary<string, Sprite> LangueSpritedir = new Dictionary<string, Sprite> ();
    public static void initLangue () {
        // The asset name is the current language's ToString, and the previous language dictionary
        // is dropped entirely.
        LangueSpritedir = readSprite (ShareClass.languageNow.ToString ());
    }
    public static void initScenSprite (string str) {
        var dir = readSprite (str);
        foreach (var item in dir.Keys) {
            // On a duplicate name the earlier sprite is kept.
            if (!ScenSpritedir.ContainsKey (item)) {
                ScenSpritedir.Add (item, dir[item]);
            }
        }
    }
    public static void ClearScenSprite () {
        ScenSpritedir.Clear ();
    }

    public static Sprite GetLanguesprite (string str) {
        // Uses the indexer, so an unknown name throws KeyNotFoundException rather than returning
        // null.
        return LangueSpritedir[str];
    }
    public static Sprite GetScenSprite (string str) {
        return ScenSpritedir[str];
    }
    static Dictionary<string, Sprite> readSprite (string str) {
        SpriteScriptableObject ss = Resources.Load<SpriteScriptableObject> ("Sprite/" + str);
        ss.Init ();
        // The dictionary reference is taken before the asset is unloaded.
        var d = ss.nameSpriteDir;
        Resources.UnloadAsset (ss);
        ss = null;
        return d;
    }
}
