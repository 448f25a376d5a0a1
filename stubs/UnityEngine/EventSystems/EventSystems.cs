// Stand-in for the engine (UnityEngine.EventSystems): pointer events and their handlers, and the screen-space
// rectangle test of RectTransformUtility
using System;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // the rectangle stands on the screen where the RectTransform stands, scaled as it is; no camera projects it
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            float sx = 1f, sy = 1f;
            for (Transform t = rect; t != null; t = t.parent) { sx *= t.localScale.x; sy *= t.localScale.y; }
            Rect r = rect.rect;
            float x0 = rect.position.x + r.x * sx, x1 = rect.position.x + (r.x + r.width) * sx;
            float y0 = rect.position.y + r.y * sy, y1 = rect.position.y + (r.y + r.height) * sy;
            return screenPoint.x >= Math.Min(x0, x1) && screenPoint.x <= Math.Max(x0, x1)
                && screenPoint.y >= Math.Min(y0, y1) && screenPoint.y <= Math.Max(y0, y1);
        }
    }
}
