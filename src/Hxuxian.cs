using UnityEngine;

/// <summary>
/// Dotted line of the help animation, from the last key reached to the hand.
/// </summary>
public class Hxuxian : MonoBehaviour
{
    public RectTransform shou;
    Vector2 start;

    /// <summary>
    /// Starts the line at a key and shows it.
    /// </summary>
    public void setPoint(Vector2 point)
    {
        start = point;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Stretches and turns the line so it ends at the hand.
    /// </summary>
    public void xiuzhen()
    {
        RectTransform rt = GetComponent<RectTransform>();
        float dx = shou.anchoredPosition.x - start.x;
        float dy = shou.anchoredPosition.y - start.y;
        rt.anchoredPosition = start;
        rt.sizeDelta = new Vector2(Mathf.Sqrt(dx * dx + dy * dy), rt.sizeDelta.y);
        rt.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(dy, dx) * 180f / Mathf.PI);
    }
}
