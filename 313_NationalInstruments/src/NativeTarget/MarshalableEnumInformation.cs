using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Marshallable struct which contains the information about an enum.  This struct is owned by the runtime for the entire length
    /// of execution.  The first time an enum is encountered, two pointers will be created which will also be valid for the lifetime
    /// of execution, pointing to the enum member names/values, respectively.  Marshaling this struct will simply return the 
    /// previously allocated enum members on every subsequent call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MarshalableEnumInformation
    {
        /// <summary>
        /// Field order and widths must stay in step with the native enum information record,
        /// because sequential layout places each field at the offset the runtime reads.
        /// </summary>
        internal int NumberOfEnumMembers;   // matches MgEnumInformation->mNumberOfEnumMembers
        internal short EnumTypeCode;   // matches MgEnumInformation->mEnumTypeCode - underlying atomic type of the enum's code
        /// <summary>
        /// Both pointers are allocated once per enum and stay valid for the whole execution, so
        /// callers must not free them.
        /// </summary>
        internal IntPtr EnumMemberNames;    // matches MgEnumInformation->mEnumMemberNames
        internal IntPtr EnumMemberValues;   // matches MgEnumInformation->mEnumMemberValues
    }
}
