/*
 * Draws a smoothed frame time and frame rate as white text at the top-left of the screen.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float deltaTime = 0.0f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame moves the average 10% toward the latest frame time: 0.020 + (0.030 − 0.020) ×
        // 0.1 = 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Integer division: at h = 1080, the strip and font are 21 pixels.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
