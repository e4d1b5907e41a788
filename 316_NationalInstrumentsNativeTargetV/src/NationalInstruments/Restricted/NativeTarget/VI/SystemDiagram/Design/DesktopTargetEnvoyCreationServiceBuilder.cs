/*
 * Adds the panel binding keyword to envoys of the host target kind, so services bound to that
 * keyword apply to them. The shared creation policy means a single builder instance is used.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.NativeTarget.VI.SystemDiagram.Design
{
    /// <summary>
    /// Registers the DesktopTarget as supporting panels (i.e. is valid for VIs with panels)
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    public class DesktopTargetEnvoyCreationServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyBindingKeywordService<HostTargetKind>(new EnvoyBindingKeywordService(NativeFrontPanelConstants.PanelBindingKeywordString));
        }
    }
}
