/*
 * Exports one shared IFacadeFactory for the SharedResourceCollection definition type. It builds
 * each facade by passing the container and composition host straight to EnvoyFacadeManager.Create,
 * without adding any setup of its own.
 */
#region Using Directives

using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

#endregion

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Creates an instance of SharedResourceCollectionFacadeFactory.
    /// </summary>
    [Export(typeof(IFacadeFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToModelDefinitionType("SharedResourceCollection")]
    internal class SharedResourceCollectionsFacadeFactory : IFacadeFactory
    {
        /// <inheritdoc />
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            return EnvoyFacadeManager.Create(container, host);
        }
    }
}
