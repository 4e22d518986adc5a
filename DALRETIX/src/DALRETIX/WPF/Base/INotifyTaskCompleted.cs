/*
 * Lets an object announce that a tagged task finished and whether it succeeded.
 */
namespace DALRETIX.WPF.Base
{
	public interface INotifyTaskCompleted
	{
		event TaskCompletedHandler TaskCompleted;
	}
}
