using NationalInstruments.NativeTarget.Runtime;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Compiler
{
    // interop delegate types
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void MarshalValueCallback(int id, System.IntPtr buffer, TdrPointer tdr);
}
