/*
 * Provides a static Initialize entry point and a private initialized flag; Initialize and both
 * constructors have empty bodies.
 */
using System.Runtime.CompilerServices;

namespace CodeKitRuntime
{
	internal class RuntimeGuard
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeGuard()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeGuard()
		{
		}

		private static bool initialized;
	}
}
