using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Exposes an <see cref="IFacadeFactory"/> for the system model.
    /// </summary>
    internal static class FacadeFactory
    {
        /// <summary>
        /// Creates a system model facade.
        /// </summary>
        /// <param name="modelDefinitionType">Binding keyword with the model definition type for querying the facade.</param>
        /// <param name="container">Container with the document for creating the facade.</param>
        /// <param name="host">CompositionHost used to look up the facade.</param>
        /// <returns>System model facade.</returns>
        public static IEnvoyFacade CreateFacade(BindingKeyword modelDefinitionType, IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            // The first factory whose metadata lists the model definition type wins; First throws
            // if none is exported.
            return host.GetExports<IFacadeFactory, BindsToModelDefinitionTypeMetadataView>()
                .First(x => x.Metadata.BindsToModelDefinitionType.Contains(modelDefinitionType))
                .Value.CreateFacade(container, host);
        }
    }
}
