using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Instances of classes with this attribute will be used to build services for the specified process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VISystemDiagramPaletteServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Build(IProcessServiceBuilderHelper helpers) allows for building and registering arbitrary process services.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // This connects VI content to the palette service above, so VI items can appear in
            // process-backed palettes.
            helper.RegisterService<IProvideProcessBackedPaletteContent, VIKind>(new VIProvideProcessBackedPaletteContentService());
        }
    }
}
