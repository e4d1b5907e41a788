using System.Runtime.InteropServices;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Procedure used for converting managed .NET data to native LabVIEW data.
    /// </summary>
    /// <param name="buffer">Pointer to the native LabVIEW data that will be updated to contain the 
    /// managed .NET data.</param>
    /// <param name="data">The .NET data that will be converted to native LabVIEW data</param>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal unsafe delegate void DataToBufferCopier(void* buffer, object data);
}
