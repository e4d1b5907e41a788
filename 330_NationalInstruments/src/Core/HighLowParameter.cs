using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A window message parameter split into its low and high 16-bit words (the wheel delta of WM_MOUSEWHEEL is
    /// the signed high word of wParam).
    /// </summary>
    public struct HighLowParameter
    {
        /// <summary>
        /// Splits <paramref name="parameter"/>; only its low 32 bits are kept.
        /// </summary>
        public HighLowParameter(IntPtr parameter)
        {
            Value = unchecked((int)parameter.ToInt64());
        }

        /// <summary>
        /// Gets or sets the whole 32-bit value.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the signed high word; setting it keeps the low word.
        /// </summary>
        public short High
        {
            get { return unchecked((short)(Value >> 16)); }
            set { Value = unchecked((value << 16) | (Value & 0xFFFF)); }
        }
    }
}
