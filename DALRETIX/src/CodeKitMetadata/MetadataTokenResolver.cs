/*
 * Resolves integer metadata tokens into runtime type and field handles using one module handle
 * cached statically from this class's own assembly.
 */
using System;
using System.Runtime.CompilerServices;

namespace CodeKitMetadata
{
	internal class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// Only the first module of the declaring assembly is used, so resolved tokens must belong
		/// to that module.
		/// </summary>
		internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
