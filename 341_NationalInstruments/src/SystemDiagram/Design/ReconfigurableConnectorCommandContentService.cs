/*
 * Builds the configuration pane's Ports group for a process that can adopt connector items. It
 * gathers the reconfigurable MXI connectors among the content and its descendants, ordered by the
 * first PortManagementService. It adds one image row per connector that has a custom icon, then
 * the Manage Ports command. Without a PortManagementService the group holds only Manage Ports.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class ReconfigurableConnectorCommandContentService : CommandContentService
  {
    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      // Direct cast: content that is not an IProcess throws InvalidCastException. Nothing is added
      // unless at least one adoptable catalog item is of a connector kind.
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
      // Checks the items the process factory could adopt, not connectors already present.
      var adoptableItems = process.ProcessFactory.AdoptableCatalogItems(process);
      var catalog = process.FindCatalog();
      return adoptableItems.Any(x => IsConnectorKind(catalog, x));
    }

    private bool IsConnectorKind(ICatalog catalog, XName itemName)
    {
      var metadata = catalog.GetMetadata(itemName);
      var kind = metadata.Kind;
      return kind.IsKind<ConnectorKind>();
    }

    private IEnumerable<ISystemModelContent> GetReconfigurableConnectors(ISystemModelContent connectorOwner)
    {
      var service = connectorOwner.QueryService<PortManagementService>().FirstOrDefault();
      var connectors = connectorOwner
        .SelfAndDescendantContent
        .OfKind<ReconfigurableMxiConnectorKind>();

      // The connectors are only ordered when a service exists. With no service, the result is
      // empty even if connectors exist.
      return service?.OrderConnectors(connectors) ?? Enumerable.Empty<ISystemModelContent>();
    }

    private void AddPortConfigurationContent(ICommandPresentationContext context, ISystemModelContent content, IEnumerable<ISystemModelContent> connectors)
    {
      // The group scope nests inside the pane scope opened by the caller. Manage Ports is added
      // after every row, so it follows them.
      using (context.AddGroup(ReconfigurablePortCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
      {
        foreach (var connector in connectors)
          AddPortRow(context, connector);

        context.Add(ReconfigurablePortCommands.ManagePorts);
      }
    }

    private void AddPortRow(ICommandPresentationContext context, ISystemModelContent connector)
    {
      // Connectors with no icon service that reports a custom icon are skipped and get no row.
      var iconService = connector.QueryService<SystemDiagramIconService>().FirstOrDefault(x => x.HasCustomIcon(connector));
      if (iconService is null)
        return;

      // No handler is passed to the command. The row carries only the icon, the alias name and an
      // id.
      var command = new ShellSelectionRelayCommand(null)
      {
        SmallImageSource = iconService.GetPartsViewIcon(connector, PlatformBrush.NullBrush),
        UniqueId = GetUniqueConnectorId(connector),
        LabelTitle = connector.AliasName
      };

      context.Add(command, SmallCaptionedImageFactory.ForConfigurationPane);
    }

    private string GetUniqueConnectorId(ISystemModelContent connector)
    {
      // The result of TryGetValue is ignored, so a missing direction still yields an id. Two
      // connectors with the same alias and direction get the same id.
      connector.TryGetValue(Symbols.ConnectorDirection, out ConnectorDirection connectorDirection);
      return FormattableString.Invariant($"{connector.AliasName}:{connectorDirection}");
    }
  }
}
