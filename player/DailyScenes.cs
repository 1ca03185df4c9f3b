// The daily challenge scenes that Dailybtn.GotoDailyScen loads.
using UnityEngine;

public static partial class Scenes
{
    static void DailyScene(bool themed)
    {
        Engine.Build("Canvas", "{'kids':{'zhepanl':{'c':['Image'],'off':true},'GameControl':{'c':['gameCtroP','DailyGame']}}}");
    }
}
