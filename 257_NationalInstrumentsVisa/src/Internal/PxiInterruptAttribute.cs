using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>The attributes of a PXI interrupt event context that PxiSession reads.</summary>
    internal static class PxiInterruptAttribute
    {
        internal const NativeVisaAttribute SourceDevice = (NativeVisaAttribute)0x3FFF4240;
        internal const NativeVisaAttribute InterruptStatus = (NativeVisaAttribute)0x3FFF4241;
    }
}
