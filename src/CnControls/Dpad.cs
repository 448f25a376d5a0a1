/*
 * Turns touches into presses on a set of DpadAxis entries. A press goes only to the axes whose
 * rectangle contains the touch point, and each press is tagged with its pointer id. A release is
 * offered to every axis with that pointer id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public DpadAxis[] DpadAxis;

        public Camera CurrentEventCamera { get; set; }

        public void OnPointerDown(PointerEventData eventData)
        {
            // If the event has no press camera, the camera from an earlier press is kept for the
            // hit test below.
            CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;
            foreach (var item in DpadAxis)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(item.RectTransform, eventData.position, CurrentEventCamera))
                    item.Press(eventData.position, CurrentEventCamera, eventData.pointerId);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Release is not hit-tested, so an axis still hears the lift even if the finger slid
            // off its rectangle before lifting.
            foreach (var item in DpadAxis)
            {
                item.TryRelease(eventData.pointerId);
            }
        }
    }
}
