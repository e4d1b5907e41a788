/*
 * Tags an NI-FGEN error information provider for MEF export by passing that fixed driver name to
 * the base attribute.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.ErrorInformationProviders
{
    internal sealed class ExportFGenErrorInformationProviderAttribute : ExportDriverSpecificErrorInformationProviderAttribute
    {
        public ExportFGenErrorInformationProviderAttribute() :
            base("NI-FGEN")
        {
        }
    }
}
