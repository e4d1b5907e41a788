using System.ComponentModel.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Service builder for DSP Diagram system diagram services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(DspSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class DspDiagramSystemDiagramPaletteServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Global processing
            helper.RegisterService<IProvideProcessBackedPaletteContent, DspdKind>(new DspDiagramProcessBackedPaletteContentService());
        }
    }
}
