namespace BravoZo
{
	/// <summary>
	/// States shown by Form_Main's status banner; ApplyStatus gives text and colour to the first
	/// eight and only sizes and shows the banner for the rest.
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
		Failed,
		Scanning,
		FlowControl,
		Firmware,
		FirmwareUpgrade
	}
}
