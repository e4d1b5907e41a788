/*
 * Sequential-layout mirror of one native type library record: two pointers, version numbers, a
 * locale id, a class count and a 16-byte GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct TypeLibraryStruct
    {
        internal IntPtr LibraryName;
        internal IntPtr FilePath;
        internal int MajorVersion;
        internal int MinorVersion;
        internal int LocaleId;
        internal uint NumberOfClasses;
        internal Guid TypeLibraryGuid;
    }
}
