/*
 * Bit flags where ShareRead | ShareWrite gives 3, and Exclusive (0) means neither bit is set.
 */
using System;

namespace GARREREL.TouchDeviceTools.Core.HID
{
	[Flags]
	public enum ShareMode
	{
		Exclusive = 0,
		ShareRead = 1,
		ShareWrite = 2
	}
}
