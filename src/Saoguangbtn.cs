/*
 * Hides the shaoguang object on press and shows it on release.
 */
using UnityEngine;
using UnityEngine.UI;
public class Saoguangbtn : buttonevent {
    private Button btn;
    public GameObject shaoguang;
    void Start () {
        btn = transform.GetComponent<Button> ();
    }
    /// <summary>
    /// "new" hides rather than overrides, so calls through a buttonevent reference run the base
    /// method.
    /// </summary>
    public new void down () {
        shaoguang.SetActive (false);
    }
    public new void up () {
        if (btn != null && btn.interactable) {
            shaoguang.SetActive (true);
        }
    }
}
