/*
 * After each base drag update, reshapes both axis values by passing their magnitude through
 * SensitivityCurve and putting the sign back.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class SensitiveJoystick : SimpleJoystick
    {
        /// <summary>
        /// The default curve is linear from (0,0) to (1,1), so the output equals the input until
        /// the curve is edited.
        /// </summary>
        public AnimationCurve SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);

            var originalAxisValue = HorizintalAxis.Value;
            var originalVerticalValue = VerticalAxis.Value;

            var horizontalSign = Mathf.Sign(originalAxisValue);
            var verticalSign = Mathf.Sign(originalVerticalValue);

            // Example: -0.5 gives sign -1, the curve is evaluated at 0.5, and the result is
            // negated; Mathf.Sign returns 1 for zero.
            HorizintalAxis.Value = horizontalSign * SensitivityCurve.Evaluate(horizontalSign * originalAxisValue);
            VerticalAxis.Value = verticalSign * SensitivityCurve.Evaluate(verticalSign * originalVerticalValue);
        }
    }
}
