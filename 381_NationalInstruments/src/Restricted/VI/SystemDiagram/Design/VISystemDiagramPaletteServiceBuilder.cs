using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Service builder for the System Diagram palette of LabVIEW's custom SD.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    internal class VISystemDiagramPaletteServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers the VIProvide Process Backed Palette Content Service
        /// </summary>
        /// <param name="helper">Process service builder to register the namespace's palette services</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Only VIKind content gets this palette service. Without this registration, VI
            // processes contribute no palette elements.
            helper.RegisterService<IProvideProcessBackedPaletteContent, VIKind>(new VIProvideProcessBackedPaletteContentService());
        }
    }
}
