using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Press, release and click of a UI object, passed on to listeners added by code. The pointer
/// messages come by name (Unity: IPointerDownHandler, IPointerUpHandler, IPointerClickHandler).
/// </summary>
public class buttonevent : MonoBehaviour
{
    public UnityEvent onPointerDown = new UnityEvent();
    public UnityEvent onPointerUp = new UnityEvent();
    public UnityEvent onPointerClick = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData)
    {
        down();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        up();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onPointerClick.Invoke();
    }

    public void down()
    {
        onPointerDown.Invoke();
    }

    public void up()
    {
        onPointerUp.Invoke();
    }

    // Pooled tiles get new listeners for each level.
    public void ClearEvent()
    {
        onPointerDown.RemoveAllListeners();
        onPointerUp.RemoveAllListeners();
        onPointerClick.RemoveAllListeners();
    }
}
