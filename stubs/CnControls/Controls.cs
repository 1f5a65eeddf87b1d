// Replacement for the parts of the CN Controls asset that src/CnControls uses: SimpleJoystick,
// DpadAxis, VirtualButton and CnInputManager.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    /// <summary>Drag offset from the press point over MovementRange, clamped to -1..1, into the two axes.</summary>
    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public float MovementRange = 50f;
        public VirtualAxis HorizintalAxis = new VirtualAxis("Horizontal");
        public VirtualAxis VerticalAxis = new VirtualAxis("Vertical");
        Vector2 pressPoint;

        public virtual void OnPointerDown(PointerEventData eventData) => pressPoint = eventData.position;

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 offset = (eventData.position - pressPoint) / MovementRange;
            HorizintalAxis.Value = Mathf.Clamp(offset.x, -1, 1);
            VerticalAxis.Value = Mathf.Clamp(offset.y, -1, 1);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            HorizintalAxis.Value = 0;
            VerticalAxis.Value = 0;
        }
    }

    /// <summary>One arrow of a d-pad: pressed by a pointer, it sets its axis to AxisMultiplier until that pointer is released.</summary>
    public class DpadAxis : MonoBehaviour
    {
        public float AxisMultiplier = 1f;
        public VirtualAxis Axis = new VirtualAxis("Horizontal");
        int? pointer;

        public RectTransform RectTransform => (RectTransform)transform;

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            Axis.Value = AxisMultiplier;
            pointer = pointerId;
        }

        public void TryRelease(int pointerId)
        {
            if (pointer != pointerId) return;
            Axis.Value = 0;
            pointer = null;
        }
    }

    public class VirtualButton
    {
        public VirtualButton(string name) { Name = name; }
        public string Name { get; }
    }

    public static class CnInputManager
    {
        static readonly Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();
        public static void RegisterVirtualButton(VirtualButton button) => buttons[button.Name] = button;
    }
}
