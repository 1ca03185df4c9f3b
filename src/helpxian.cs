using UnityEngine;

/// <summary>
/// Fixed line between two keys in the help animation; set shows it, clear hides it.
/// </summary>
public class helpxian : MonoBehaviour
{
    public void set()
    {
        gameObject.SetActive(true);
    }

    public void clear()
    {
        gameObject.SetActive(false);
    }
}
