// Stand-in for Unity's EventSystem (UnityEngine.EventSystems): nothing is drawn, so a raycast hits nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static readonly EventSystem instance = new EventSystem();

        /// <summary>
        /// Never null in this stub; Unity's current is the scene's active EventSystem and is null
        /// when none exists.
        /// </summary>
        public static EventSystem current { get { return instance; } }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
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
