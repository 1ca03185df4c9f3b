using System.Collections;
using System.IO;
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
        StasticsReporter.reportAskFriendsTimes();
        StartCoroutine(share());
    }

    // The board is saved once the frame without the popups is drawn. Nothing is drawn here, so
    // the image is a blank placeholder file.
    IEnumerator share()
    {
        yield return new WaitForEndOfFrame();
        string path = Path.Combine(Application.persistentDataPath, "askfrends.png");
        File.WriteAllBytes(path, new byte[0]);
        ShareClass.ShareImage(path, NewCelue.single.getAskFrendImcontent(), NewCelue.single.getAskFrendcontent());
    }
}
