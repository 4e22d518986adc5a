/*
 * Generic variant whose TaskCompleted event also carries a result value of type T.
 */
namespace DALRETIX.WPF.Base
{
	public interface INotifyTaskCompleted<T>
	{
		event TaskCompletedHandler<T> TaskCompleted;
	}
}
