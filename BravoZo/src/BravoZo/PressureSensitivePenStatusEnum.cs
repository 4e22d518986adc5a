/*
 * Names four pressure-sensitive pen states, numbered 0 to 3 in declaration order.
 */
namespace BravoZo
{
	public enum PressureSensitivePenStatusEnum
	{
		Connected,
		Disconnected,
		Shutdown,
		Paring
	}
}
