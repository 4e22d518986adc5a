/*
 * Two device modes; NonOverlapped has value 0, so it is the default.
 */
namespace GARREREL.TouchDeviceTools.Core.HID
{
	public enum DeviceMode
	{
		NonOverlapped,
		Overlapped
	}
}
