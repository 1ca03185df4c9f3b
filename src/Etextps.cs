using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One found bonus word in the bonus panel (Epanl). total adds up the coins of this level's bonus
/// words; the result popup pays it.
/// </summary>
public class Etextps : MonoBehaviour
{
    public static int total;
    public Text text;

    public void setValue(string word)
    {
        text.text = word;
        total += NewCelue.single.bwcoin(word.Length)[1];
    }
}
