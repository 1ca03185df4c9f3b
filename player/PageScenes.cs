// The pack page "Page2" and the level map "Guan2" (and theme 0's "Guan").
using UnityEngine;

public static partial class Scenes
{
    static void PageScene()
    {
        Engine.Build("Canvas", "{'kids':{'zhepanl':{'c':['Image'],'off':true},'PageControl':{'c':['theme_pageControl']}}}");
    }

    static void GuanScene()
    {
        Engine.Build("Canvas", "{'kids':{'zhepanl':{'c':['Image'],'off':true},'GuanControl':{'c':['theme_Guan']}}}");
    }
}
