using UnityEngine;

/// <summary>
/// "Ask friends": shares the current puzzle. Column is the board's column count, set when the
/// level is laid out.
/// </summary>
public class AskFrends : MonoBehaviour {
    public static AskFrends Single;
    public int Column;

    void Awake()
    {
        Single = this;
    }

    public void askAction(int sharetype)
    {
        throw new System.NotImplementedException("Settings, language, theme, pause, help and sharing");
    }
}
