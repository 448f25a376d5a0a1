// Stand-in for the CN Controls plug-in: on-screen joystick and d-pad axes, read through CnInputManager together with the engine's input axes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class VirtualAxis
    {
        public string Name;
        public float Value { get; set; }

        public VirtualAxis(string name) { Name = name; }
    }

    public static class CnInputManager
    {
        internal static readonly List<VirtualAxis> Axes = new List<VirtualAxis>();

        // An on-screen control that is held wins; otherwise the engine's axis of that name.
        public static float GetAxis(string axisName)
        {
            foreach (VirtualAxis axis in Axes)
                if (axis.Name == axisName && axis.Value != 0f) return axis.Value;
            return Input.GetAxis(axisName);
        }
    }

    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public float MovementRange = 50f;
        public string HorizontalAxisName = "Horizontal";
        public string VerticalAxisName = "Vertical";

        public VirtualAxis HorizintalAxis { get; private set; }
        public VirtualAxis VerticalAxis { get; private set; }
        Vector2 pressPosition;

        void OnEnable()
        {
            HorizintalAxis = new VirtualAxis(HorizontalAxisName);
            VerticalAxis = new VirtualAxis(VerticalAxisName);
            CnInputManager.Axes.Add(HorizintalAxis);
            CnInputManager.Axes.Add(VerticalAxis);
        }

        void OnDisable()
        {
            CnInputManager.Axes.Remove(HorizintalAxis);
            CnInputManager.Axes.Remove(VerticalAxis);
        }

        public void OnPointerDown(PointerEventData eventData) { pressPosition = eventData.position; }

        /// <summary>
        /// Only the axis values change here; no stick image moves, unlike CN Controls, whose
        /// joystick drags its stick graphic within MovementRange.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            HorizintalAxis.Value = Mathf.Clamp((eventData.position.x - pressPosition.x) / MovementRange, -1f, 1f);
            VerticalAxis.Value = Mathf.Clamp((eventData.position.y - pressPosition.y) / MovementRange, -1f, 1f);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            HorizintalAxis.Value = 0f;
            VerticalAxis.Value = 0f;
        }
    }

    public class DpadAxis : MonoBehaviour
    {
        public string AxisName = "Horizontal";
        public float AxisMultiplier = 1f;

        public RectTransform RectTransform { get { return GetComponent<RectTransform>(); } }
        VirtualAxis axis;
        int pointerId = -1;

        void OnEnable()
        {
            axis = new VirtualAxis(AxisName);
            CnInputManager.Axes.Add(axis);
        }

        void OnDisable() { CnInputManager.Axes.Remove(axis); }

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            axis.Value = AxisMultiplier;
            this.pointerId = pointerId;
        }

        public void TryRelease(int pointerId)
        {
            if (this.pointerId != pointerId) return;
            axis.Value = 0f;
            this.pointerId = -1;
        }
    }
}
