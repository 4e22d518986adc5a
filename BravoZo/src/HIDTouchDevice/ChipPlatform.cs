/*
 * Four chip platforms numbered 0 to 3; GD32 is the default value.
 */
namespace HIDTouchDevice
{
	public enum ChipPlatform
	{
		GD32,
		STM32,
		PLATFORM_MSC,
		PLATFORM_HID
	}
}
