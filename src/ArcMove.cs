using DG.Tweening;
using UnityEngine;

/// <summary>
/// When enabled, flies the object along an arc to end (world position) in 1 s.
/// </summary>
public class ArcMove : MonoBehaviour
{
    public Vector3 end;

    void OnEnable()
    {
        Vector3 a = transform.position;
        Vector3 b = end;
        // The control point sits 300 above the middle of the path.
        Vector3 c = new Vector3((a.x + b.x) / 2, (a.y + b.y) / 2 + 300f, (a.z + b.z) / 2);
        float t = 0;
        DOTween.To(() => t, x =>
        {
            t = x;
            float u = 1 - x;
            transform.position = new Vector3(u * u * a.x + 2 * u * x * c.x + x * x * b.x,
                u * u * a.y + 2 * u * x * c.y + x * x * b.y,
                u * u * a.z + 2 * u * x * c.z + x * x * b.z);
        }, 1f, 1f);
    }
}
