using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// Prototype for copy callback functions that are called by the engine during
    /// marshaling. These functions can use the <see cref="DataTypeMarshalInfoTreeNode"/> constructs to obtain the marshaling
    /// information created during the generation of the C stub.  The marshal info also
    /// provides helper methods that allow the user to create other types of callbacks.
    /// </summary>
    /// <param name="buffer">The buffer to copy the data into.</param>
    /// <param name="dataIndex">Index to the data being copied.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void UnmanagedCopyProcedureedure(byte* buffer, DcoIndex dataIndex);
}
