/*
 * Fixed VISA attribute identifiers for serial ports, which SerialSession uses to read and write
 * the port's settings and line states. Every value here fits in an int, so none needs an unchecked
 * cast.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>The VISA attribute identifiers that SerialSession reads and writes.</summary>
    internal static class SerialAttribute
    {
        /// <summary>
        /// BaudRate through FlowControl take consecutive ids, 0x3FFF0021 to 0x3FFF0025.
        /// </summary>
        internal const NativeVisaAttribute BaudRate = (NativeVisaAttribute)0x3FFF0021;
        internal const NativeVisaAttribute DataBits = (NativeVisaAttribute)0x3FFF0022;
        internal const NativeVisaAttribute Parity = (NativeVisaAttribute)0x3FFF0023;
        internal const NativeVisaAttribute StopBits = (NativeVisaAttribute)0x3FFF0024;
        internal const NativeVisaAttribute FlowControl = (NativeVisaAttribute)0x3FFF0025;
        internal const NativeVisaAttribute BytesAvailable = (NativeVisaAttribute)0x3FFF00AC;
        internal const NativeVisaAttribute CTSState = (NativeVisaAttribute)0x3FFF00AE;
        internal const NativeVisaAttribute DCDState = (NativeVisaAttribute)0x3FFF00AF;
        internal const NativeVisaAttribute DSRState = (NativeVisaAttribute)0x3FFF00B1;
        internal const NativeVisaAttribute DTRState = (NativeVisaAttribute)0x3FFF00B2;
        /// <summary>
        /// Read and write termination are separate attributes with adjacent ids, so each direction
        /// is set on its own.
        /// </summary>
        internal const NativeVisaAttribute TerminationMethodRead = (NativeVisaAttribute)0x3FFF00B3;
        internal const NativeVisaAttribute TerminationMethodWrite = (NativeVisaAttribute)0x3FFF00B4;
        internal const NativeVisaAttribute ErrorCharacter = (NativeVisaAttribute)0x3FFF00BE;
        internal const NativeVisaAttribute RIState = (NativeVisaAttribute)0x3FFF00BF;
        internal const NativeVisaAttribute RTSState = (NativeVisaAttribute)0x3FFF00C0;
        /// <summary>
        /// XOnChar and XOffChar have adjacent ids, 0x3FFF00C1 and 0x3FFF00C2.
        /// </summary>
        internal const NativeVisaAttribute XOnChar = (NativeVisaAttribute)0x3FFF00C1;
        internal const NativeVisaAttribute XOffChar = (NativeVisaAttribute)0x3FFF00C2;
    }
}
