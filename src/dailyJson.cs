using System;

// The daily puzzle file as ReadPuzzle wraps it: {"item": {"LevelItems": [...]}}.
[Serializable]
public class dailyJson
{
    public dailyItem item;

    [Serializable]
    public class dailyItem
    {
        public LevelBean[] LevelItems;
    }
}
