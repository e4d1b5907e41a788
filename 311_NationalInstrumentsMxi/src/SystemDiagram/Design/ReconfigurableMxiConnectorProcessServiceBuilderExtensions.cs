using System.Linq;
using NationalInstruments.Mxi.SystemManagement;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Restricted.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemDiagram.Design
{
    /// <summary>
    /// Extension methods to register a Reconfigurable MXI port management service.
    /// </summary>
    public static class ReconfigurableMxiConnectorProcessServiceBuilderExtensions
    {
        /// <summary>
        /// Registers an instance of <see cref="ReconfigurableMxiPortManagementService"/> in the port management service, process factory service, and model swap customization service for
        /// the <paramref name="helper"/>.
        /// </summary>
        /// <typeparam name="TKind"><see cref="Kind" /> of the <see cref="Process" /> to register the service against.</typeparam>
        /// <param name="helper"><see cref="IProcessServiceBuilderHelper" /> to register the service with.</param>
        public static void RegisterReconfigurableMxiPortServices<TKind>(this IProcessServiceBuilderHelper helper)
            where TKind : Kind
        {
            // One instance serves as both the port management service and the connection
            // facilitator, so both share the same state.
            var portManagementService = new ReconfigurableMxiPortManagementService();
            helper.RegisterService<PortManagementService, TKind>(portManagementService);
            helper.RegisterService<PotentialPortsConnectionFacilitatorService, TKind>(portManagementService);

            // Only reconfigurable MXI connectors can be created, and the filter refuses them under
            // a parent that has no reconfigurable bank.
            helper.RegisterService<IProcessFactoryService, TKind>(new ProcessFactoryService(new MxiProcessFactoryFilter(), helper.GetKind<ReconfigurableMxiConnectorKind>().ToEnumerable()));
            helper.RegisterService<ModelSwapCustomizationService, TKind>(new MxiModelSwapCustomizationService());
            helper.RegisterService<SecondaryCreationService<ISystemApiBackEnd>, TKind>(new ReconfigurableMxiSecondaryCreationService());
        }

        private class MxiProcessFactoryFilter : IProcessFactoryFilter
        {
            /// <summary>
            /// True means the child is refused, which happens whenever the parent has no
            /// reconfigurable bank in itself or below.
            /// </summary>
            public bool ShouldNotAdopt(IProcess parentProcess, System.Xml.Linq.XName childCatalogItemName, CatalogMetadata childMetadata)
                => !parentProcess.SelfAndDescendantContent.OfKind<ReconfigurableMxiBankKind>().Any();
        }
    }
}
