/*
 * Holds a 16-bit type tag, three reserved 16-bit fields and two pointer-sized data slots, kept in
 * declaration order as C# structs default to sequential layout.
 */
using System;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal struct NativeVariantStructure
    {
        internal ushort VariantType;
        internal ushort Reserved1;
        internal ushort Reserved2;
        internal ushort Reserved3;
        internal IntPtr Data1;
        internal IntPtr Data2;
    }
}
