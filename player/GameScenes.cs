// The level scenes: "Game2" (themes 1+) and "Game" (theme 0). Both hold the level controllers
// (gameCtroP, and DailyGame for a daily puzzle opened from Start2), the board (vkarry: tiles in
// valuePanl, keys on keyPanl with the swipe line), the typed word (xText), the bonus-word panel (ep),
// the hint bar (its letter-hint button off until a normal level shows it) and the coin bar. Key,
// tile, letter and frog templates sit under the inactive "templates" holder.
using UnityEngine;

public static partial class Scenes
{
    static void GameScene(bool themed)
    {
        string key = themed
            ? "'Keybtn':{'c':['Kthemes','BoxCollider2D'],'len':{'lizi':2},'kids':{'btn':{'c':['Image']},'yinimage':{'c':['Image'],'off':true},'numbg':{'c':['Image'],'kids':{'NumInGameT':{'c':['Text']}}}}}"
            : "'Keybtn':{'c':['keyBtn','Image'],'len':{'sp':2,'buysp':2},'kids':{'keyimage':{'c':['Image']},'yinimage':{'c':['Image'],'off':true},'text':{'c':['Text']},'numbg':{'c':['Image'],'kids':{'NumInGameT':{'c':['Text']}}}}}";
        // ValueParent zooms its second child (the tile image) when the word is found.
        string tile = themed
            ? "'Valuebtn':{'c':['Vthemes'],'kids':{'kuang':{'c':['Image'],'off':true},'valueim':{'c':['Image']},'xingpanl':{'off':true,'kids':{'xingying':{'c':['Image']}}},'liziobj':{'c':['ParticleSystem']},'cang':{'c':['CanvasGroup']}}}"
            : "'Valuebtn':{'c':['Valuebtn','Image'],'len':{'sp':2},'kids':{'kuang':{'c':['Image'],'off':true},'im':{'c':['Image']},'text':{'c':['Text']},'xingpanl':{'off':true,'kids':{'xingying':{'c':['Image']}}},'liziobj':{'c':['ParticleSystem']},'cang':{'c':['CanvasGroup']}}}";
        string line = themed ? "'GUIBezierPath':{'c':['GUIBezierPath']}" : "'lines':{'c':['lines'],'kids':{'xian':{'c':['Image']}}}";
        string hintButton = "{'c':['Button','Image'],'kids':{'Text':{'c':['Text']},'zheim':{'c':['Image'],'off':true}}}";
        GameObject canvas = Engine.Build("Canvas", @"{'kids':{
            'xText':{'c':['xsText'],'kids':{'rect':{'c':['Image'],'off':true,'kids':{'text':{'c':['Text']}}},'Ewposition':{}}},
            'GameControl':{'c':['gameCtroP','DailyGame'],'kids':{'title':{'c':['Text']}}},
            'dailyIm':{'c':['Image'],'off':true},
            'vkarry':{'c':['valueKeyarry'],'kids':{'valuePanl':{},'keyPanl':{'kids':{" + line + @"}}}},
            'buykeyobj':{'c':['Button','Image'],'kids':{'zheimobj':{'c':['Image']},'lfprice':{'kids':{'LetterFrequencyCoinText':{'c':['Text']}}}}},
            'Mulhint':{'c':['Mulhint'],'kids':{'hintTran':" + hintButton + ",'mulhintTran':" + hintButton.Insert(1, "'off':true,") + @",'hintpg':{'c':['Image','" + (themed ? "themeHint" : "hintScal") + @"'],'off':true}}},
            'hintshake':{'c':['theme_hintshake'],'kids':{'yim':{'c':['Image']},'hinttext':{'c':['Text']},'deng':{}}},
            'ebtn':{'kids':{'dijbtn':{'c':['Button','Image'],'kids':{'Ewordnum':{'c':['Text']}}}}},
            'ep':{'c':['Epanl'],'off':true,'kids':{'title':{},'title1':{},'rect':{},'valuePanl':{'kids':{'Gridtran':{'c':['GridLayoutGroup']}}},
                'jinDuObj':{'c':['CanvasGroup'],'kids':{'jinduBar':{'c':['Image']},'BounsjinduText':{'c':['Text']},'cointextJindu':{'c':['Text']}}},
                'collectBounsBtn':{'c':['Button','CanvasGroup'],'kids':{'cointextButton':{'c':['Text']}}},'coinPos':{}}},
            'tishi':{'c':['tishi','CanvasGroup'],'kids':{'Text':{'c':['Text']}}},
            'lucktime':{'c':['lucktime'],'kids':{'time':{'c':['Text']}}},
            'scjinbi':{'c':['scjinbi'],'kids':{'cointext':{'c':['Text']},'coinicon':{'c':['Image']}}},
            'AskFrends':{'c':['AskFrends']},
            'Adbtn':{'c':['Adbtn','Diamondbtn','Button'],'off':true},
            'Special':{'c':['Special']},
            'Theme_change':{'c':['Theme_change'],'len':{'ims':1,'sprs':3}},
            'BgmController':{'c':['BgmController']},
            'zhepanl':{'c':['Image'],'off':true},
            'templates':{'off':true,'kids':{" + key + "," + tile + @",
                'prefab':{'c':['Text']},'xingpfab':{'c':['Image']},
                'Etextp':{'c':['Etextps'],'kids':{'text':{'c':['Text']}}},
                'frogorUfo':{'c':['Frogjump','Image'],'len':{'Blink':4,'Jump':5,'disArr':8},'kids':{'disappearIm':{'c':['Image'],'off':true}}}}}}}");
        valueKeyarry board = canvas.transform.Find("vkarry").GetComponent<valueKeyarry>();
        ((RectTransform)board.valuePanl).sizeDelta = new Vector2(1000, 760);
        board.valuePanl.localPosition = new Vector3(-500, 560, 0);
        board.keyPanl.localPosition = new Vector3(0, -520, 0);
        // The typed word's box sits between the grid and the keys.
        canvas.transform.Find("xText/rect").localPosition = new Vector3(0, 20, 0);
        board.Keybtn.GetComponent<KeyParent>().Rect = (RectTransform)board.Keybtn;
        board.Valuebtn.GetComponent<ValueParent>().istheme = themed;
        // The video button's two icons; Diamondbtn shows one by the video-icon test group when enabled.
        GameObject adbtn = canvas.transform.Find("Adbtn").gameObject;
        adbtn.GetComponent<Diamondbtn>().IconspArray = new[] { new Sprite { name = "video" }, new Sprite { name = "video AD" } };
        adbtn.SetActive(true);
    }
}
