// Stand-in for Unity's EventSystem (UnityEngine.EventSystems): raycast hits come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static readonly EventSystem instance = new EventSystem();
        // Host: the objects under a screen position, topmost first.
        public static Func<Vector2, List<GameObject>> HostRaycast;

        public static EventSystem current { get { return instance; } }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (HostRaycast == null) return;
            foreach (var go in HostRaycast(eventData.position)) raycastResults.Add(new RaycastResult { gameObject = go });
        }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
