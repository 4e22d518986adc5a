/*
 * Three touch modes; MultiTouch has value 0, so it is the default.
 */
namespace HIDTouchDevice
{
	public enum TouchMode
	{
		MultiTouch,
		PEN_2_0,
		PEN_Plus_2_0
	}
}
