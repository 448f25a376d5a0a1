/*
 * Reshapes the joystick's response after every drag. The base joystick first sets the raw axis
 * values. Each axis then has its magnitude passed through an editable curve, and its sign is put
 * back.
 */
namespace CnControls
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// Virtual joystick with sensitivity curves.
    /// </summary>
    public class SensitiveJoystick : SimpleJoystick
    {
        /// <summary>
        /// Default is a straight line from (0,0) to (1,1) with slope 1, so the output matches the
        /// input until the curve is edited.
        /// </summary>
        public AnimationCurve SensitivityCurve = new AnimationCurve(
            new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1, 1));

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            var x = HorizintalAxis.Value;
            var y = VerticalAxis.Value;
            var xSign = Mathf.Sign(x);
            var ySign = Mathf.Sign(y);
            // Example: x = -0.5 gives sign -1, so the curve is read at 0.5 and the axis becomes
            // -curve(0.5).
            HorizintalAxis.Value = xSign * SensitivityCurve.Evaluate(xSign * x);
            VerticalAxis.Value = ySign * SensitivityCurve.Evaluate(ySign * y);
        }
    }
}
