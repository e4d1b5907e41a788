/*
 * Tags scope error-information providers with the same driver name that DriverNameScope holds,
 * forwarding an optional weight unchanged to the base attribute.
 */
namespace NationalInstruments.InstrumentFramework.TelveRex.Internal.ErrorInformationProviders
{
    internal class ExportScopeErrorInformationProviderAttribute : ExportDriverSpecificErrorInformationProviderAttribute
    {
        public ExportScopeErrorInformationProviderAttribute() : base("NI-SCOPE")
        {
        }

        public ExportScopeErrorInformationProviderAttribute(double weight) : base("NI-SCOPE", weight)
        {
        }
    }
}
