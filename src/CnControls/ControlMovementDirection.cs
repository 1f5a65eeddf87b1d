/*
 * Flag enum for movement axes; Both combines the Horizontal and Vertical bits.
 */
namespace CnControls {

	[System.Flags]
	public enum ControlMovementDirection { Horizontal = (1 << 0), Vertical = (1 << 1), Both = (Horizontal|Vertical) };
}
