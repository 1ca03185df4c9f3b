using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Word definitions for English levels, read from Resources "dictionary": one line per word,
/// "WORD&lt;TAB&gt;definition", the word in upper case.
/// </summary>
public static class DictionaryValue
{
    public static Dictionary<string, string> dic = new Dictionary<string, string>();

    public static void init()
    {
        dic.Clear();
        TextAsset textAsset = Resources.Load("dictionary") as TextAsset;
        string[] lines = textAsset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string line in lines)
        {
            string[] cell = line.Split('\t');
            dic[cell[0]] = cell[1];
        }
    }
}
