/*
 * Registers a ComponentResourceMapping as the IResourceMapping service for SharedResourceKind
 * content in the shared resource collection system model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SharedResourceCollection/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SharedResourceProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IResourceMapping, SharedResourceKind>(new ComponentResourceMapping());
        }
    }
}
