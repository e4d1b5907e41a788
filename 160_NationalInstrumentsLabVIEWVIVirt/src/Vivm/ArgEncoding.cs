using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Encoding of the first byte of an argument. A multibyte argument has bit 7 set to indicate
    /// that the next byte contains additional encoding information.
    /// </summary>
    [Flags]
    public enum ArgEncoding : byte
    {
        /// <summary>
        /// Bits 5 and 6 hold the argument kind and bits 0 to 4 an inline micro value; for example
        /// 0x25 is a local reference with micro value 5.
        /// </summary>
        TypeEnumMask = 0x60,
        MicroValueMask = 0x1f,
        MultibyteMask = 0x80,

        InlineData = 0,
        LocalRef = 1 << 5,
        /// <summary>
        /// Kinds 3 to 5 are not defined; 6 and 7 shifted left by 5 set bit 7, which is why both
        /// extensions are multibyte.
        /// </summary>
        GlobalRef = 2 << 5,

        // Encoding for extensions - Multibyte encoding followed by one byte indicating the encoding reason
        Extension1 = 6 << 5,

        // Encoding for other extensions - Multibyte encoding followed by one byte indicating the encoding reason
        Extension2 = 7 << 5
    }
}
