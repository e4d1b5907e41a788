/*
 * Exposes three operations of the NativeRuntimeExecutionLibrary singleton: allocating an LV
 * context for a GUID, disposing that context, and resolving a component path from an encoded name
 * within a context. Each method passes its arguments straight through and returns the singleton's
 * result unchanged.
 */
namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	public static class NativeRuntimeExecutionLibraryRestricted
	{
		public static NationalInstruments.NativeTarget.Runtime.NativeLVContext AllocateLVContext(string uniqueGuid)
		{
			return NationalInstruments.NativeTarget.Runtime.NativeRuntimeExecutionLibrary.Instance.AllocateLVContext(uniqueGuid);
		}

		public static void DisposeLVContext(NationalInstruments.NativeTarget.Runtime.NativeLVContext context)
		{
			NationalInstruments.NativeTarget.Runtime.NativeRuntimeExecutionLibrary.Instance.DisposeLVContext(context);
		}

		public static string? GetComponentPathFromName(NationalInstruments.NativeTarget.Runtime.NativeLVContext context, string encodedName)
		{
			return NationalInstruments.NativeTarget.Runtime.NativeRuntimeExecutionLibrary.Instance.GetComponentPathFromName(context, encodedName);
		}
	}
}
