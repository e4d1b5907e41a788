/*
 * Registers the HTML front-panel binding keyword as an allowed envoy binding for the desktop host
 * target, so HtmlFrontPanel envoys can be created under that target. The class is a shared part
 * found through its process service builder attribute for the desktop system model namespace.
 */
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.HtmlVI.SystemDiagram.SourceModel
{
    /// <summary>
    /// Register <see cref="HtmlFrontPanel"/> as an allowed envoy type for the desktop host target.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    public class DesktopTargetEnvoyCreationServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service is keyed by HostTargetKind, and its keyword array holds only the panel
            // binding keyword.
            helper.RegisterEnvoyBindingKeywordService<HostTargetKind>(
                new EnvoyBindingKeywordService(
                    new BindingKeyword[] { HtmlFrontPanelConstants.PanelBindingKeywordString }));
        }
    }
}
