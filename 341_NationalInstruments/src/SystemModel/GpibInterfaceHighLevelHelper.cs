using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// This object helps to create an instance of GpibInterfaceHighLevelHelper given a hardware and set of parameters.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IGpibInterfaceHighLevelHelper))]
    internal sealed class GpibInterfaceHighLevelHelper : ConnectorInterfaceHighLevelHelper, IGpibInterfaceHighLevelHelper
    {
        /// <summary>
        /// Adds an instance of a <see cref="GpibInterfaceKind"/> to the <see cref="IProcess"/> given.
        /// </summary>
        /// <param name="hardware">The process to which the interface will be added.</param>
        /// <param name="localizedConnectorName">The alias that will be used for the new interface.</param>
        /// <param name="connectorDirection">The direction of the new interface.</param>
        public IProcess AddGpibInterface(IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection)
        {
            // All the work is in the base class, which reads the GPIB kinds and names from the
            // overrides below.
            return AddInterfaceSubprocess(hardware, localizedConnectorName, connectorDirection);
        }

        /// <summary>
        /// These overrides are what the base class uses; a wrong kind or name here puts the wrong
        /// connector into every new GPIB interface.
        /// </summary>
        protected override KindInfo ConnectorKind => Helper.GetKind<GpibConnectorKind>();
        protected override KindInfo ConnectorPortKind => Helper.GetKind<GpibConnectorPortKind>();
        protected override KindInfo InterfaceSubprocessKind => Helper.GetKind<GpibInterfaceKind>();
        protected override XName ConnectorXName => GpibConnectorCatalogItem.Name;
        protected override string ConnectorAliasName => GpibConnectorCatalogItem.DisplayName;
        protected override XName InterfaceSubprocessXName => GpibInterfaceCatalogItem.Name;
        protected override string InterfaceSubprocessAliasName => GpibInterfaceCatalogItem.DisplayName;
    }
}
