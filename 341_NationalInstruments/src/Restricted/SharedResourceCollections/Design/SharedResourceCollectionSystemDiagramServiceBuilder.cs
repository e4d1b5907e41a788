/*
 * Registers command-content services for the shared-resource collection system diagram: one for
 * individual shared resources and one for the collection, each keyed by its kind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Service builder which creates and registers the services relevant 
    /// to the shared resource system diagram.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SharedResourceCollection/SystemModel")]
    internal class SharedResourceCollectionSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <see cref="IProcessServiceBuilder.Build" />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The same service type is registered twice under different kinds, so each kind gets
            // its own service instance.
            helper.RegisterService<CommandContentService, SharedResourceKind>(new SharedResourceCommandContentService());
            helper.RegisterService<CommandContentService, SharedResourceCollectionKind>(new SharedResourceCollectionCommandContentService());
        }
    }
}
