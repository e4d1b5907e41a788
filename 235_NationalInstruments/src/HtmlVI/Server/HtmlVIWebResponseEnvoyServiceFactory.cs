/*
 * Supplies an HtmlVIWebResponseEnvoyService to envoys whose model definition type is the HTML
 * virtual instrument; the attributes declare that binding, and CreateService builds the service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.HtmlVI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.HtmlVI.Server
{
    [ExportEnvoyServiceFactory(typeof(HtmlVIWebResponseEnvoyService))]
    [BindOnTargeted]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument")]
    #pragma warning disable 618
    public class HtmlVIWebResponseEnvoyServiceFactory : EnvoyServiceFactory
    #pragma warning restore 618
    {
        protected override EnvoyService CreateService()
        {
            // Each call returns a new instance rather than a shared one.
            return new HtmlVIWebResponseEnvoyService();
        }
    }
}
