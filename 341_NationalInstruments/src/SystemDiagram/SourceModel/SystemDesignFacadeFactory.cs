/*
 * An envoy facade factory, exported as a shared MEF part and bound to the system diagram
 * definition type. It has no logic of its own: every facade request passes the given
 * superimposition container and composition host unchanged to EnvoyFacadeManager.Create.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
namespace NationalInstruments.SystemDiagram.SourceModel
{
    [Export(typeof(IFacadeFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class SystemDesignFacadeFactory : IFacadeFactory
    {
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            return EnvoyFacadeManager.Create(container, host);
        }
    }
}
