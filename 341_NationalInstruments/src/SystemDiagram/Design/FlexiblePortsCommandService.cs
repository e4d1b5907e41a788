/*
 * Adds one visibility check box to a command context for each connector subprocess whose hardware
 * content service agrees to create content for the connector's backing port. The manage-ports
 * button is offered only when at least one of those connectors is neither flagged to show in the
 * diagram nor wired to a channel. Both public paths get their connectors from
 * GetManagedConnectors, so an override there changes the button test and the check boxes together.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines a service for adding check boxes to toggle visibility of managed ports.
    /// </summary>
    public class FlexiblePortsCommandService : ManagePortsCommandService
    {
        /// <inheritdoc/>
        public override bool ShouldShowManagePortsButton(IProcess ownerProcess)
        {
            return GetManagedConnectors(ownerProcess).Any(x => !IsConnectorVisible(x));
        }

        /// <inheritdoc/>
        public sealed override void AddCommandContent(ICommandPresentationContext context, IProcess ownerProcess)
        {
            // If no edit site is found, the null-conditional chain leaves the view model null, and
            // that null is still passed to each command built below.
            var designerViewModel = ShellCommands.GetEditSite(context)?.ActiveDocumentEditor.Designer.ViewModel;
            foreach (var connectorProcess in GetManagedConnectors(ownerProcess))
            {
                var command = FlexiblePortsOverlayCommands.BuildCommandForSettingPortVisibility(connectorProcess, designerViewModel);
                context.Add(command, _connectorCheckBoxFactory);
            }
        }

        /// <summary>
        /// Gets the connectors for which check boxes should be added to the designer.
        /// </summary>
        /// <param name="connectorOwner">The owner of the connectors.</param>
        /// <returns>The connectors that the check boxes will control the visibility of.</returns>
        protected virtual IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner)
        {
            // A null owner makes the whole chain null, which is turned into an empty sequence, so
            // callers can enumerate without a null check.
            var result = connectorOwner?.Subprocesses.OfKind<ConnectorKind>().Where(CanConnectorBeShown);
            return result ?? Enumerable.Empty<IProcess>();
        }

        private bool CanConnectorBeShown(IProcess connector)
        {
            // Only the first connector-kind port decides whether the connector qualifies.
            IPort backingPort = connector.Ports.OfKind<ConnectorPortKind>().FirstOrDefault();
            var hardwareContentService = SystemDocumentContentUtilities.GetSystemHardwareContentService(backingPort);
            return hardwareContentService.ShouldCreateContent(backingPort);
        }

        /// <summary>
        /// A connector counts as visible if its show-in-diagram symbol is set or any of its
        /// connector ports has a channel.
        /// </summary>
        private static bool IsConnectorVisible(IProcess connector)
        {
            return connector.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram) || IsConnectorConnected(connector);
        }

        private static bool IsConnectorConnected(IProcess connector)
        {
            return connector.Ports.OfKind<ConnectorPortKind>().Any(x => x.Channel != null);
        }

        /// <summary>
        /// One static factory is shared by every check box added in AddCommandContent, with margins
        /// of 7 left and right and 4 top and bottom, and with the image shown.
        /// </summary>
        private static readonly CheckBoxFactory _connectorCheckBoxFactory =
            new CheckBoxFactory
            {
                Margin = new SMThickness(7, 4, 7, 4),
                ShowImage = true
            };
    }
}
