using System;

namespace NationalInstruments.NativeTarget
{
    [Flags]
    public enum ParameterFlags : uint
    {
        /// <summary>
        /// ParameterInOut is the union of ParameterIn and ParameterOut, so 0x01 | 0x02 gives 0x03.
        /// </summary>
        ParameterIn = 0x01,
        ParameterOut = 0x02,
        ParameterInOut = 0x03,
        ParameterIsEnumType = 0x800 // used only by the compiler
    }
}
