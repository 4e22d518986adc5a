namespace BravoZo
{
	/// <summary>
	/// States shown by Form_Main's status banner; ApplyStatus gives text and colour to the first
	/// eight. The callers name some of them otherwise: device found (Scanning) is Loading, connected
	/// (FlowControl) is Success, device lost (FirmwareUpgrade) is HidNotFound, a failed run (Failed)
	/// is WriteFail. Firmware only sizes and shows the banner.
	/// </summary>
	public enum DeviceStatus
	{
		Loading,
		Success,
		WriteFail,
		GetTouchFail,
		Error,
		HidNotFound,
		TouchNotFound,
		ProjectNotExist,
		Firmware,
		Failed = WriteFail,
		Scanning = Loading,
		FlowControl = Success,
		FirmwareUpgrade = HidNotFound
	}
}
