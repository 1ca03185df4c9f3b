// The pack page "Page2" and the level map "Guan2" (theme 0's "Guan" uses the same controller).
// The templates the controllers clone (Unity prefabs) sit under an inactive "prefabs" holder.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void PageScene()
    {
        GameObject canvas = Engine.Build("Canvas", @"{'kids':{
            'zhepanl':{'c':['Image'],'off':true},
            'PageControl':{'c':['theme_pageControl'],'kids':{
                'rectS':{'kids':{'cont':{}}},
                'speobj':{'c':['Special']}}},
            'scjinbi':{'c':['scjinbi']},
            'prefabs':{'off':true,'kids':{
                'page':{'c':['theme_pageP'],'len':{'pagel':4},'kids':{
                    'pagel[0]':{'c':['theme_pL','Button']},'pagel[1]':{'c':['theme_pL','Button']},
                    'pagel[2]':{'c':['theme_pL','Button']},'pagel[3]':{'c':['theme_pL','Button']}}}}}}}");
        canvas.transform.Find("PageControl").GetComponent<theme_pageControl>().rectS.sizeDelta = CanvasSize;
    }

    static void GuanScene()
    {
        GameObject canvas = Engine.Build("Canvas", @"{'kids':{
            'zhepanl':{'c':['Image'],'off':true},
            'GuanControl':{'c':['theme_Guan'],'kids':{
                'Rect':{'kids':{'content':{'kids':{'saoguang':{'off':true}}}}},
                'speobj':{'c':['Special']}}},
            'scjinbi':{'c':['scjinbi']},
            'prefabs':{'off':true,'kids':{
                'gPage':{'c':['theme_gPage']},
                'gl':{'c':['theme_gL','Button'],'len':{'fsprite':2},'kids':{'PassedIm':{'c':['Image'],'off':true}}}}}}}");
        canvas.transform.Find("GuanControl").GetComponent<theme_Guan>().Rect.sizeDelta = CanvasSize;
        // A level entry is not tappable unless init unlocks it.
        canvas.transform.Find("prefabs/gl").GetComponent<Button>().interactable = false;
    }
}
