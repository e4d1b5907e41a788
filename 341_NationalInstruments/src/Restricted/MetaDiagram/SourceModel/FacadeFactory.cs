/*
 * Picks the facade factory exported for the given model definition type and asks it to build a
 * facade over the container.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MetaDiagram;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    internal static class FacadeFactory
    {
        public static IEnvoyFacade CreateFacade(BindingKeyword modelDefinitionType, IEnvoySuperimpositionContainer container,
            NationalInstruments.Composition.ICompositionHost host)
        {
            // First throws if no export's metadata matches the type; if several match, the first
            // one enumerated wins.
            var factory = host
                .GetExports<IFacadeFactory, IModelDefinitionMetadataView>()
                .First(x => x.Metadata.ModelDefinitionType == modelDefinitionType);

            return factory.Value.CreateFacade(container, host);
        }
    }
}
