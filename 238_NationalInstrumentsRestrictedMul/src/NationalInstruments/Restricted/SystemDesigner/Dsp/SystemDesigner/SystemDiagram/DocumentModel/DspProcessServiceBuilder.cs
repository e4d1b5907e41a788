/*
 * Registers two services for DspdKind content in the DSP system model namespace: a project items
 * palette filtering service and a context help service. The shared creation policy means the
 * container reuses a single builder instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram.Palette;
using NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram.DocumentModel
{
    /// <summary>
    /// Service for DSP that is cross process (excecution and diagram).
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(DspSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class DspProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IProjectItemsPaletteFilteringService, DspdKind>(new DspProjectItemsPaletteFilteringService());

            // Every DspdKind item maps to the same help domain id, whatever domain and content are
            // passed in. Every item also gets the same fixed, unlocalized "MultiRateDiagram" text.
            ContextHelpService.RegisterContextHelpService<DspdKind>(
                helper,
                new ContextHelpProcessService(
                (domain, content) => ContextHelpHelper.DomainId,
                content => LocalizationHelpers.NotLocalized("MultiRateDiagram")));
        }
    }
}
