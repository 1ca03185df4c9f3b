using UnityEngine;
using UnityEngine.UI;
using Language;

public class UnderLine : MonoBehaviour {

    public GameObject URL;
    public GameObject URL_UderLine;
	void OnEnable() {
        SetURLUnderLine();
    }
	
	private void SetURLUnderLine()
    {
        URL.GetComponent<Text>().text = LanguageService.Instance.GetStringByKey("Privacy Policy", string.Empty);
        float font_URL_Width = URL.GetComponent<Text>().preferredWidth;
        Text t1=URL_UderLine.GetComponent<Text>();
        t1.text = "_";
        float font_UederLine_Width = t1.preferredWidth;
        // Repeats "_" until it is about as wide as the link text. For example, 200 / 12 rounds to
        // 17 characters.
        int num = (int)Mathf.Round(font_URL_Width/ font_UederLine_Width);
        for (int i = 1; i < num; i++)
        {
            t1.text += "_";
        }
        
    }

}
