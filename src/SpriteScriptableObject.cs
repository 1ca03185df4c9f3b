/*
 * Holds a sprite list and builds a name-to-sprite lookup from it in Init.
 */
using System.Collections.Generic;
using UnityEngine;

using System.IO;
public class SpriteScriptableObject : ScriptableObject {
    [Header ("---图片资源---")]
    public List<Sprite> list = new List<Sprite> ();
    public Dictionary<string, Sprite> nameSpriteDir = new Dictionary<string, Sprite> ();
    public void ReadData (string dataDir) {
        list = new List<Sprite> ();
        string[] files = Directory.GetFiles (dataDir);
    }
    //初始化
    public void Init () {
        // Clearing first lets Init run again without Add throwing on existing keys.
        nameSpriteDir.Clear ();
        // An empty list throws here, and the first sprite alone decides the key mode for the whole
        // list.
        string firstName = list[0].name;
        bool isResouce = false;
        if (firstName.Length == 1) {
            isResouce = true;
        }
        string s;
        for (int i = 0; i < list.Count; i++) {
            if (isResouce) {
                //小写大写转换
                s = list[i].name.ToUpper ();
                nameSpriteDir.Add (s, list[i]);
            } else {
                // Add throws if two sprites share a name.
                nameSpriteDir.Add (list[i].name, list[i]);
            }

        }
    }
}
