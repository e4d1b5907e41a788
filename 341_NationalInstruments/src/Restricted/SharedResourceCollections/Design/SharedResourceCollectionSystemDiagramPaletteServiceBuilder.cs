/*
 * Registers the palette-content provider for the shared-resource collection system diagram. Build
 * maps IProvideProcessBackedPaletteContent for SharedResourceCollectionKind to one new service
 * instance, and the Shared creation policy means a single builder instance serves every request.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Service builder for palette services used by the shared resource system diagram.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SharedResourceCollection/SystemModel")]
    internal class SharedResourceCollectionSystemDiagramPaletteServiceBuilder : IProcessServiceBuilder
    {
        /// <see cref="IProcessServiceBuilder.Build"/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The kind type argument selects which diagram elements use this palette content.
            helper.RegisterService<IProvideProcessBackedPaletteContent, SharedResourceCollectionKind>(new SharedResourceCollectionProvideProcessBackedPaletteContentService());
        }
    }
}
