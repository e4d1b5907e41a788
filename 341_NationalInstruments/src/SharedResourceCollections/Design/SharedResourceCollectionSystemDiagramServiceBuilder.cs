/*
 * Registers command content services for two kinds: one for individual shared resources and one
 * for shared resource collections. Each Build call creates a new instance of each service. The
 * builder is a shared MEF part, so a single instance is reused.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SharedResourceCollection/SystemModel")]
    internal class SharedResourceCollectionSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, SharedResourceKind>(
                new SharedResourceCommandContentService());
            helper.RegisterService<CommandContentService, SharedResourceCollectionKind>(
                new SharedResourceCollectionCommandContentService());
        }
    }
}
