using UnityEngine;

/// <summary>
/// Letter key in the help animation; set lights it, clear puts it back.
/// </summary>
public class helpbtn : MonoBehaviour
{
    public GameObject liang;

    public void set()
    {
        liang.SetActive(true);
    }

    public void clear()
    {
        liang.SetActive(false);
    }
}
