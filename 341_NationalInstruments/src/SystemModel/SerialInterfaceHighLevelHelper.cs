using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Non-shared creation gives every importer its own helper instance rather than one shared
    /// through the container.
    /// </summary>
    [Export(typeof(ISerialInterfaceHighLevelHelper))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class SerialInterfaceHighLevelHelper : ConnectorInterfaceHighLevelHelper, ISerialInterfaceHighLevelHelper, IHighLevelCatalogBuilderHelper
    {
        /// <summary>
        /// These overrides bind the base connector helper to the serial kinds, so the shared
        /// create-if-needed and add-interface logic builds serial items.
        /// </summary>
        protected override KindInfo ConnectorKind => Helper.GetKind<SerialConnectorKind>();

        protected override KindInfo ConnectorPortKind => Helper.GetKind<SerialConnectorPortKind>();

        protected override KindInfo InterfaceSubprocessKind => Helper.GetKind<SerialInterfaceKind>();

        /// <summary>
        /// The XNames and display names come from the serial catalog items, so the created
        /// processes name and alias themselves like catalog entries.
        /// </summary>
        protected override XName ConnectorXName => SerialConnectorCatalogItem.Name;

        protected override string ConnectorAliasName => SerialConnectorCatalogItem.DisplayName;

        protected override XName InterfaceSubprocessXName => SerialInterfaceCatalogItem.Name;

        protected override string InterfaceSubprocessAliasName => SerialInterfaceCatalogItem.DisplayName;

        /// <summary>
        /// Convenience method that attempts to create a <see cref="SerialConnector"/> subprocess with the
        /// specified name on the given <see cref="IProcess"/> if it does not exist.
        /// </summary>
        public IProcess CreateSerialConnectorIfNeeded(IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection)
            => CreateConnectorIfNeeded(hardware, localizedConnectorName, connectorDirection);

        /// <summary>
        /// Convenience method that adds a default <see cref="SerialInterface"/> subprocess to the
        /// specified <see cref="SerialConnector"/>.
        /// </summary>
        public IProcess AddSerialInterface(IProcess hardware, string localizedConnectorName, ConnectorDirection connectorDirection)
            => AddInterfaceSubprocess(hardware, localizedConnectorName, connectorDirection);
    }
}
