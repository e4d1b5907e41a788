/*
 * Adds a port configuration group to the configuration pane for processes that can adopt connector
 * catalog items. Creation first checks the process's adoptable catalog items for any connector
 * kind. It then gathers the reconfigurable MXI connectors under the content, ordered by the port
 * management service. Each connector with a custom icon becomes one image-and-label row. A
 * manage-ports command closes the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Common;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Symbols;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;


namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal sealed class ReconfigurableConnectorCommandContentService : CommandContentService
    {
        /// <summary>
        /// Content is cast to IProcess, so callers must pass process content. The pane section is
        /// added only when the adoption check passes.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            if (!CanAdoptConnectors((IProcess)content))
                return;
            using (context.AddConfigurationPaneContent())
            {
                var connectors = GetReconfigurableConnectors(content);
                AddPortConfigurationContent(context, content, connectors);
            }
        }

        private bool CanAdoptConnectors(IProcess process)
        {
            // Adoption is checked by catalog metadata kind, so any adoptable item whose kind is
            // ConnectorKind qualifies.
            var adoptableCatalogItems = process.ProcessFactory.AdoptableCatalogItems(process);
            var catalog = process.FindCatalog();

            return adoptableCatalogItems.Any(x => IsConnectorKind(catalog, x));
        }

        private bool IsConnectorKind(ICatalog catalog, System.Xml.Linq.XName itemName)
        {
            return catalog.GetMetadata(itemName).Kind.IsKind<ConnectorKind>();
        }

        /// <summary>
        /// Searches the owner and all its descendants. Without a PortManagementService the result
        /// is empty, although the group and its ManagePorts entry are still added.
        /// </summary>
        private IEnumerable<ISystemModelContent> GetReconfigurableConnectors(ISystemModelContent connectorOwner)
        {
            var portManagementService = connectorOwner.QueryService<PortManagementService>().FirstOrDefault();
            var reconfigurableConnectors = connectorOwner.SelfAndDescendantContent.OfKind<ReconfigurableMxiConnectorKind>();
            return portManagementService?.OrderConnectors(reconfigurableConnectors) ?? Enumerable.Empty<ISystemModelContent>();
        }

        private void AddPortConfigurationContent(ICommandPresentationContext context, ISystemModelContent content, IEnumerable<ISystemModelContent> connectors)
        {
            // Connector rows come first, in the service's order, and ManagePorts is always the
            // last item in the group.
            using (context.AddGroup(ReconfigurablePortCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                foreach (var connector in connectors)
                {
                    AddPortRow(context, connector);
                }
                context.Add(ReconfigurablePortCommands.ManagePorts);
            }
        }

        private void AddPortRow(ICommandPresentationContext context, ISystemModelContent connector)
        {
            // Connectors that no icon service reports as having a custom icon get no row at all.
            var iconService = connector.QueryService<SystemDiagramIconService>().FirstOrDefault(x => x.HasCustomIcon(connector));
            if (iconService == null)
                return;
            var command = new ShellSelectionRelayCommand();
            command.SmallImageSource = (ImageSource)iconService.GetIcon(connector);
            command.UniqueId = GetUniqueConnectorId(connector);
            command.LabelTitle = connector.AliasName;
            context.Add(command, SmallCaptionedImageFactory.ForConfigurationPane);
        }

        /// <summary>
        /// The id is the alias name, a colon, and the direction, formatted with the invariant
        /// culture. If the direction value is absent, the default enum value is used.
        /// </summary>
        private string GetUniqueConnectorId(ISystemModelContent connector)
        {
            connector.TryGetValue(NationalInstruments.SystemModel.Symbols.ConnectorDirection, out ConnectorDirection connectorDirection);
            return FormattableString.Invariant($"{connector.AliasName}:{connectorDirection}");
        }
    }
}
