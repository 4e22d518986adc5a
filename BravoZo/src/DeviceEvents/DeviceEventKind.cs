/*
 * Five event kinds with explicit integers 0 to 4, visible only inside this assembly.
 */
namespace DeviceEvents
{
	internal enum DeviceEventKind
	{
		FirmwareUpgrade = 0,
		DeviceConnection = 1,
		DeviceScan = 2,
		Info = 3,
		Error = 4
	}
}
