using System.Runtime.InteropServices;
using NationalInstruments.Internal.MAX.Interop;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Definition of the text validation behavior.  Note: it is in the order of validation severity.
    /// For example, a UnsignedInteger can be used as an Integer or a Double but not vice versa.
    /// </summary>
    public enum TextValidationType
    {
        /// <summary>Validate as an unsigned integer, prohibits - and . and return {N/A} for a negative integer.  Examples "0", "12", "+12"</summary>
        UnsignedInteger,

        /// <summary>Validate as an integer, prohibits .  Examples "0", "12", "-12"</summary>
        Integer,

        /// <summary>Validate as a double precision value.  Examples "0", "12", ".45", "-45", "2E-2", "+45.6E+2"</summary>
        Double
    }

    /// <summary>
    /// Field order and marshalling must match the native operation result record; reordering or
    /// retyping a field shifts every later field when the struct crosses into native code.
    /// </summary>
    struct ViewOperationResult
    {
        [MarshalAs(UnmanagedType.I4)]
        public ItemOperation Command;

        [MarshalAs(UnmanagedType.I4)]
        public int ErrorCode;
    
        /// <summary>
        /// Marshalled as a COM BSTR, so the string is copied from native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string DetailedResult;
    }
}
