using System;

// One word on a daily grid; direction 1 is vertical, otherwise horizontal.
[Serializable]
public class PuzzleItemsBean
{
    public string puzzle;
    public int direction;
    public int row;
    public int column;
}
