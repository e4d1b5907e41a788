/*
 * Fixed VISA attribute identifiers for TCP/IP sessions, which TcpipSession reads and writes. They
 * cover the address, host name, port and device name, and the HiSLIP settings.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>The VISA attribute identifiers that TcpipSession reads and writes.</summary>
    internal static class TcpipAttribute
    {
        /// <summary>
        /// Address, HostName and DeviceName exceed int.MaxValue and wrap through unchecked; Port
        /// and the HiSLIP entries fit without it.
        /// </summary>
        internal const NativeVisaAttribute Address = (NativeVisaAttribute)unchecked((int)0xBFFF0195);
        internal const NativeVisaAttribute HostName = (NativeVisaAttribute)unchecked((int)0xBFFF0196);
        internal const NativeVisaAttribute Port = (NativeVisaAttribute)0x3FFF0197;
        internal const NativeVisaAttribute DeviceName = (NativeVisaAttribute)unchecked((int)0xBFFF0199);
        internal const NativeVisaAttribute HiSlipOverlapEnabled = (NativeVisaAttribute)0x3FFF0300;
        internal const NativeVisaAttribute HiSlipProtocolVersion = (NativeVisaAttribute)0x3FFF0301;
        internal const NativeVisaAttribute HiSlipMaximumMessageKBytes = (NativeVisaAttribute)0x3FFF0302;
        internal const NativeVisaAttribute IsHiSlip = (NativeVisaAttribute)0x3FFF0303;
    }
}
