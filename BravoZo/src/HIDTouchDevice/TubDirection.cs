/*
 * Three TubDirection values; Middle has value 0, so it is the default.
 */
namespace HIDTouchDevice
{
	public enum TubDirection
	{
		Middle,
		Left,
		Right
	}
}
