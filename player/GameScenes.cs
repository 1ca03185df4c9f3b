// The level scenes: "Game2" (themes 1+) and "Game" (theme 0).
using UnityEngine;

public static partial class Scenes
{
    static void GameScene(bool themed)
    {
        Engine.Build("Canvas", "{'kids':{'zhepanl':{'c':['Image'],'off':true},'GameControl':{'c':['gameCtroP','DailyGame']}}}");
    }
}
