/*
 * Two axes, Horizontal (0) and Vertical (1), numbered in declaration order.
 */
namespace HIDTouchDevice
{
	public enum Axis
	{
		Horizontal,
		Vertical
	}
}
