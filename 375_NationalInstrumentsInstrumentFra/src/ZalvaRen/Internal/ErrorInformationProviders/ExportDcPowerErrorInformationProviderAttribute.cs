/*
 * Export attribute for error information providers that fixes the driver name to "NI-DCPower" and
 * passes an optional weight unchanged to the base attribute.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ErrorInformationProviders
{
    internal sealed class ExportDcPowerErrorInformationProviderAttribute : ExportDriverSpecificErrorInformationProviderAttribute
    {
        public ExportDcPowerErrorInformationProviderAttribute() : base("NI-DCPower")
        {
        }

        public ExportDcPowerErrorInformationProviderAttribute(double weight) : base("NI-DCPower", weight)
        {
        }
    }
}
