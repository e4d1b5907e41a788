using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Prototype for copy callback functions that are called by the engine during 
    /// marshaling.  These functions can use the <see cref="DataTypeMarshalInfoTreeNode"/> constructs to obtain the marshaling 
    /// information created during the generation of the C stub.  The marshal info also
    /// provides helper methods that allow the user to create other types of callbacks.
    /// </summary>
    /// <param name="dataPointer">The buffer copy the data into.</param> 
    /// <param name="tdrPointer">A pointer to the TDR that describes the 
    /// data layout to marshal.</param>  
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void UnmanagedClassDataCopyProcedure(IntPtr dataPointer, TdrPointer tdrPointer);
}
