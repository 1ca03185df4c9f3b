// The daily challenge scenes that Dailybtn.GotoDailyScen loads: the daily calendar (DailyControl
// builds the month beside itself) on a canvas with its popup cover.
using UnityEngine;

public static partial class Scenes
{
    static void DailyScene(bool themed)
    {
        Engine.Build("Canvas", "{'kids':{'zhepanl':{'c':['Image'],'off':true},'daContro':{'c':['DailyControl']}}}");
    }
}
