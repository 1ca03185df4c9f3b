using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swipe path of the themes: a smooth curve through the selected keys. Anchors are key positions
/// in the keyboard panel; path holds the curve's points.
/// </summary>
public class GUIBezierPath : MonoBehaviour
{
    const int steps = 8;
    List<Vector3> anchors = new List<Vector3>();
    public List<Vector3> path = new List<Vector3>();

    void Awake()
    {
        Kthemes.guixian = this;
    }

    public void addAnchorPoint(Vector3 point)
    {
        anchors.Add(point);
        build();
    }

    // Drops the newest anchor.
    public void removeAnchorPoint()
    {
        anchors.RemoveAt(anchors.Count - 1);
        build();
    }

    /// <summary>
    /// Straight from the first anchor, a quadratic Bezier turn at every inner anchor (between the
    /// midpoints of its two edges), straight into the last anchor.
    /// </summary>
    void build()
    {
        path.Clear();
        int n = anchors.Count;
        if (n == 0)
        {
            return;
        }
        path.Add(anchors[0]);
        for (int i = 1; i < n - 1; i++)
        {
            Vector3 a = (anchors[i - 1] + anchors[i]) / 2;
            Vector3 b = anchors[i];
            Vector3 c = (anchors[i] + anchors[i + 1]) / 2;
            for (int s = 0; s <= steps; s++)
            {
                float t = s / (float)steps;
                path.Add(a * ((1 - t) * (1 - t)) + b * (2 * (1 - t) * t) + c * (t * t));
            }
        }
        if (n > 1)
        {
            path.Add(anchors[n - 1]);
        }
    }
}
