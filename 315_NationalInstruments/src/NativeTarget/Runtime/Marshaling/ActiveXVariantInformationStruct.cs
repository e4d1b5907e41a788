/*
 * Pairs a COM variant type code with a raw pointer to that variant's data.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal struct ActiveXVariantInformationStruct
    {
        internal VarEnum ActiveXVariantType;
        internal System.IntPtr VariantDataPointer;
    }
}
