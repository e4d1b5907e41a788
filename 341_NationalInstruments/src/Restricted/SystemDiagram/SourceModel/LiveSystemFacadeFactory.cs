/*
 * Exports one shared IFacadeFactory for system management definitions. Each call hands the
 * superimposition container and composition host straight to EnvoyFacadeManager.Create and returns
 * the facade it builds.
 */
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToModelDefinitionType(SourceModel.BindingKeywords.SystemManagementDefinition)]
    [Export(typeof(IFacadeFactory))]
    internal class LiveSystemFacadeFactory : IFacadeFactory
    {
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            return EnvoyFacadeManager.Create(container, host);
        }
    }
}
