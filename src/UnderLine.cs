/*
 * Sets the localized "Privacy Policy" text and fills a second Text with underscores to about the
 * same width, drawing an underline.
 */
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
        Text underline=URL_UderLine.GetComponent<Text>();
        underline.text = "_";
        float font_UederLine_Width = underline.preferredWidth;
        // For example, a text width of 300 with a 12-wide underscore gives 25. The loop adds 24
        // more to the first, so a result of 0 or 1 still leaves one underscore.
        int underscoreCount = (int)Mathf.Round(font_URL_Width/ font_UederLine_Width);
        for (int i = 1; i < underscoreCount; i++)
        {
            underline.text += "_";
        }
        
    }

}
