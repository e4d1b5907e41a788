/*
 * Registers, for the shared resource collection kind, the service that supplies its process-backed
 * palette content. Because it is a shared MEF part, a single builder instance is reused.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SharedResourceCollection/SystemModel")]
    internal class SharedResourceCollectionSystemDiagramPaletteServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each Build call registers a new service instance.
            helper.RegisterService<IProvideProcessBackedPaletteContent, SharedResourceCollectionKind>(
                new SharedResourceCollectionProvideProcessBackedPaletteContentService());
        }
    }
}
