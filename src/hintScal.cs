using DG.Tweening;
using UnityEngine;

/// <summary>
/// Hint effect of the old theme; it grows to the tile size (size 120 gives scale 1).
/// </summary>
public class hintScal : MonoBehaviour
{
    public float size;

    void Start()
    {
        transform.DOScale(size / 120f, 0.5f);
    }
}
