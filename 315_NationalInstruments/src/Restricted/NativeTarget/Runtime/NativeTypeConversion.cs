/*
 * Two cdecl function-pointer delegate types, each taking a raw byte buffer and a data index; the
 * pointer parameter needs the unsafe modifier.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using System.Runtime.InteropServices;


namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void ManagedToUnmanagedCopyProc(byte* buffer, DcoIndex dataIndex);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void UnmanagedCopyProc(byte* buffer, DcoIndex dataIndex);
}
