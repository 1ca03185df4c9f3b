using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day cell of the calendar: the day number and its stars.
/// </summary>
public class dayItem : MonoBehaviour
{
    public Text daytext;
    public GameObject[] xing;

    public void setText(int day)
    {
        daytext.text = day.ToString();
    }

    public void setColor(Color c)
    {
        daytext.color = c;
    }

    public void setxing(int n)
    {
        for (int i = 0; i < xing.Length; i++)
        {
            xing[i].SetActive(i < n);
        }
    }
}
