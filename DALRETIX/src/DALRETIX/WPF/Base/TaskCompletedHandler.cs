/*
 * Event signature carrying the finished task's tag and a success flag.
 */
namespace DALRETIX.WPF.Base
{
	public delegate void TaskCompletedHandler(string taskTag, bool succeed);
}
