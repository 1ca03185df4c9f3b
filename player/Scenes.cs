// The scene table Unity's build would hold: each scene's root objects, their scripts and the
// named children the code finds. Inspector fields nothing names here are filled by the engine.
using UnityEngine;

public static partial class Scenes
{
    // Unity UI reference resolution of the game's canvas.
    internal static readonly Vector2 CanvasSize = new Vector2(1080, 1920);

    public static void Register()
    {
        Engine.RegisterScene("Splash", () =>
        {
            GameObject splash = Engine.Build("Splash", "{'c':['Splash'],'len':{'obj':2}}");
            splash.GetComponent<Splash>().bjim.rectTransform.sizeDelta = CanvasSize;
            Engine.Build("PlaySound", "{'c':['PlaySound'],'len':{'soundtype':4}}");
            Engine.Build("AD", "{'c':['AD','UnityInAppsIntegration','Myfb','tuisong']}");
        });
        Engine.RegisterScene("Start2", () => StartScene("Theme_start"));
        Engine.RegisterScene("Start", () => StartScene("Theme_start"));
        Engine.RegisterScene("Game2", () => GameScene(true));
        Engine.RegisterScene("Game", () => GameScene(false));
        Engine.RegisterScene("Page2", PageScene);
        Engine.RegisterScene("Guan2", () => GuanScene());
        Engine.RegisterScene("Guan", () => GuanScene());
    }

    // The start screen: Theme_start on "StartControl", the popup cover "Canvas/zhepanl", the leaf
    // counter, the two trees with their arrows, the daily canvas (hidden), the coin bar, the
    // special offer and the buttons the Facebook login moves.
    static void StartScene(string controller)
    {
        GameObject canvas = Engine.Build("Canvas", @"{'kids':{
            'zhepanl':{'c':['Image'],'off':true},
            'suye':{'c':['suye']},
            'StartControl':{'c':['" + controller + @"'],'kids':{
                'loadingImg':{'off':true},'DailyloadingImg':{'off':true},
                'playbtn':{'c':['Button','Image']},
                'dailybtnobj':{'off':true,'kids':{'ying':{'off':true}}},
                'TreesScrollRect':{'c':['ScrollRect'],'kids':{'TreesRect':{'kids':{
                    'tree':{'kids':{'su':{'c':['Image']},'sujdText':{'c':['Text']},'sumax':{'off':true}}},
                    'newTreePanel':{'off':true,'kids':{'newsu':{'c':['Image']},'newsujdText':{'c':['Text']},'newsumax':{'off':true}}}}}}},
                'leftArrow':{'off':true},'rightArrow':{'off':true},'fbbtn':{},
                'TTSRM':{'c':['Theme_TreesScrollRectManager'],'kids':{'shuiwen':{'c':['CanvasGroup']}}}}},
            'daCanvas':{'off':true,'kids':{'Dailyzhepanl':{'c':['Image'],'off':true},'daContro':{'c':['DailyControl'],'off':true}}},
            'fbbottom':{'c':['AfterFBLogBottom']},
            'logo':{'c':['Image','Theme_logoAnim']},
            'scjinbi':{'c':['scjinbi']},
            'Special':{'c':['Special']},
            'Theme_change':{'c':['Theme_change'],'len':{'ims':1,'sprs':3}},
            'BgmController':{'c':['BgmController']}}}");
        // The tree pager works on the controller's trees, scroll content and arrows.
        Theme_start start = canvas.transform.Find("StartControl").GetComponent<Theme_start>();
        start.TTSRM.rect = start.TreesRect;
        start.TTSRM.Trees = new[] { start.tree, start.newTreePanel.transform };
        start.TTSRM.leftA = start.leftArrow;
        start.TTSRM.RightA = start.rightArrow;
    }
}
