/*
 * Signature passing a success flag first, then data of type T, with no task tag.
 */
namespace DALRETIX.WPF.Base
{
	public delegate void TaskCompletedHandler<T>(bool succeed, T data);
}
