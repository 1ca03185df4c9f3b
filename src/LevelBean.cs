using System;

// One daily crossword: the key letters, the grid size and the words on it.
[Serializable]
public class LevelBean
{
    public string words;
    public int columnLength;
    public int rowLength;
    public PuzzleItemsBean[] PuzzleItems;
}
