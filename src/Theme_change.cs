using UnityEngine;

/// <summary>
/// Switches the open themed scene to another theme (1 and up) in place.
/// </summary>
public class Theme_change : MonoBehaviour {
    public static Theme_change single;

    void Awake()
    {
        single = this;
    }

    public void changeTheme(int theme)
    {
        throw new System.NotImplementedException("Settings, language, theme, pause, help and sharing");
    }
}
