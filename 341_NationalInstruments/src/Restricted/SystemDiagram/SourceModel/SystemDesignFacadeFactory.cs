using NationalInstruments.Composition;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides the SystemDiagram facade for the super imposition container of the design facade
    /// </summary>
    [Export(typeof(IFacadeFactory))]
    [ModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SystemDesignFacadeFactory : IFacadeFactory
    {
        /// <inheritdocs/>
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            return EnvoyFacadeManager.Create(container, host);
        }
    }

    /// <summary>
    /// Provides the SystemDiagram facade for the super imposition container of the system management facade
    /// </summary>
    [Export(typeof(IFacadeFactory))]
    [ModelDefinitionType("SystemManagementDefinition")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SystemManagementFacadeFactory : IFacadeFactory
    {
        /// <inheritdocs/>
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            return EnvoyFacadeManager.Create(container, host);
        }
    }
}
