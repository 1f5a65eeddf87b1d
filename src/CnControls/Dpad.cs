/*
 * Passes pointer presses on the D-pad to each DpadAxis whose rectangle contains the press point,
 * and hands every pointer release to all axes by pointer ID.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public DpadAxis[] DpadAxis;

        public void OnPointerDown(PointerEventData eventData)
        {
            // When the event carries no press camera, the last known camera is kept for the hit
            // test.
            CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;
            foreach (var axis in DpadAxis)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(axis.RectTransform, eventData.position, CurrentEventCamera))
                {
                    axis.Press(eventData.position, CurrentEventCamera, eventData.pointerId);
                }
            }
        }

        public Camera CurrentEventCamera { get; set; }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Every axis gets TryRelease with the lifting pointer's ID, wherever that pointer now
            // is.
            foreach (var axis in DpadAxis)
            {
                axis.TryRelease(eventData.pointerId);
            }
        }
    }
}
