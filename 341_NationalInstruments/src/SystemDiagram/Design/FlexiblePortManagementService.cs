/*
 * Decides which connector subprocesses of a process are treated as flexible ports. It keeps the
 * connectors whose hardware content service wants content for their first connector port, and adds
 * a visibility check box for each one. The manage-ports button shows only when at least one such
 * connector is hidden. A connector counts as visible when its ShowInDiagram value is true or any
 * of its connector ports has a channel, and sorting puts visible content first.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    public class FlexiblePortManagementService : PortManagementService
    {
        private static readonly CheckBoxFactory _connectorCheckBoxFactory = new()
        {
            Margin = new SMThickness(15f, 4, 15, 4),
            ShowImage = true
        };

        /// <inheritdoc/>
        public override bool ShouldShowManagePortsButton(IProcess ownerProcess)
        {
            // With no managed connectors, Any returns false and the button is not shown.
            return GetManagedConnectors(ownerProcess).Any(x => !IsConnectorVisible(x));
        }

        /// <inheritdoc />
        public override void AddCommandContent(ICommandPresentationContext context, IProcess ownerProcess)
        {
            // The view model is null when there is no edit site or active editor, and it is passed
            // to each command as is.
            var viewModel = context.GetEditSite()?.ActiveDocumentEditor?.Designer.ViewModel;
            foreach (var connector in GetManagedConnectors(ownerProcess))
            {
                var command = FlexiblePortsOverlayCommands.BuildCommandForSettingPortVisibility(connector, viewModel);
                context.Add(command, _connectorCheckBoxFactory);
            }
        }

        /// <summary>
        /// Returns just the <see cref="IProcess"/>s owned by <paramref name="connectorOwner"/>
        /// that we are displaying the flexible port overlay for.
        /// </summary>
        /// <param name="connectorOwner"> The process with ports that we may want to manage.</param>
        protected virtual IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner)
        {
            // A null owner gives null here, which the next line turns into an empty sequence.
            var candidates = connectorOwner?.Subprocesses.OfKind<ConnectorKind>().Where(CanConnectorBeShown);
            return candidates ?? Enumerable.Empty<IProcess>();
        }

        private bool CanConnectorBeShown(IProcess connector)
        {
            // Only the first connector port decides whether the whole connector can be shown.
            var port = connector.Ports.OfKind<ConnectorPortKind>().FirstOrDefault();
            return port.GetSystemHardwareContentService().ShouldCreateContent(port);
        }

        private static bool IsConnectorVisible(IProcess connector)
        {
            // A connector with a connected port counts as visible even when ShowInDiagram is
            // false, so it never makes the manage-ports button appear.
            return connector.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram) || IsConnectorConnected(connector);
        }

        private static bool IsConnectorConnected(IProcess connector)
        {
            return connector.Ports.OfKind<ConnectorPortKind>().Any(port => port.Channel != null);
        }

        protected override int CompareConnectors(ISystemModelContent a, ISystemModelContent b)
        {
            // Visible content sorts first. For example, visible a and hidden b give -1, and two
            // items with the same visibility fall back to the base order.
            if (IsContentVisible(a) != IsContentVisible(b))
            {
                return IsContentVisible(a) ? -1 : 1;
            }

            return base.CompareConnectors(a, b);
        }

        private bool IsContentVisible(ISystemModelContent content)
        {
            // Unlike IsConnectorVisible, this checks only ShowInDiagram and ignores connections.
            return content.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram);
        }
    }
}
