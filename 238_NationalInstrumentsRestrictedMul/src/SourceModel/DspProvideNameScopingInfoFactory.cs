/*
 * Registered as the envoy service factory for IProvideNameScopingInfo on DspDiagramModel
 * definitions. The host creates a DspProvideNameScopingInfo for each request.
 */
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class DspProvideNameScopingInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<DspProvideNameScopingInfo>();
        }
    }
}
