/*
 * Static helpers for the per-port visibility command on the flexible ports overlay.
 * BuildCommandForSettingPortVisibility binds the shared PortVisibility command to one port and
 * gives it a label, a unique id and an icon. CanTogglePortVisibility decides whether the command
 * is enabled, and as a side effect it sets the check state from whether the port's document
 * content is visible. OnTogglePortVisibility then writes ShowInDiagram inside a transaction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal static class FlexiblePortsOverlayCommands
    {
        /// <summary>
        /// Each port gets its own id from its identifier plus a fixed suffix; the icon is null when
        /// no hardware leaf view model matches the port.
        /// </summary>
        internal static ShellCommandInstance BuildCommandForSettingPortVisibility(ISystemModelContent port, DesignerEditControlViewModel activeDesignerViewModel)
        {
            ShellCommandInstance setVisibilityCommand = PortVisibility.SetParameter(port);
            setVisibilityCommand.LabelTitle = port.AliasName;
            setVisibilityCommand.UniqueId = port.Identifier + ".PortVisibilityCommand";
            var viewModel = GetViewModelForContent(port, activeDesignerViewModel) as SystemHardwarePartsLeafViewModel;
            setVisibilityCommand.SmallImageSource = viewModel?.Icon.ImageSource;
            return setVisibilityCommand;
        }

        /// <summary>
        /// Relay command that allows one selected item; CanTogglePortVisibility gates it and
        /// OnTogglePortVisibility applies the change.
        /// </summary>
        internal static readonly ICommandEx PortVisibility =
                new ShellSelectionRelayCommand(OnTogglePortVisibility, CanTogglePortVisibility)
                {
                    SupportsMultipleSelection = false,
                    Weight = 1.0,
                };

        public static ISystemHardwareViewModel GetViewModelForContent(ISystemModelContent content, DesignerEditControlViewModel activeDesignerViewModel)
        {
            // Returns null when the content has no diagram document content or no designer view
            // model is active.
            if (!SystemDocumentContent.TryGetDocumentContentFromSystemModelContent(content, out ISystemDiagramContent diagramContent))
            {
                return null;
            }
            return activeDesignerViewModel?.TryGetViewModelForModel(diagramContent as Element) as ISystemHardwareViewModel;
        }

        /// <summary>
        /// Needs an IProcess parameter and a ViewElementViewModel in the selection; otherwise the
        /// command is disabled and no check state is written.
        /// </summary>
        public static bool CanTogglePortVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = selection.OfType<ViewElementViewModel>().FirstOrDefault();
            if (!(parameter.Parameter is IProcess connectorCommandParameter) || viewModel == null)
            {
                return false;
            }
            if (ShouldDisableCommandForConnector(connectorCommandParameter, viewModel))
            {
                return false;
            }
            var shouldBeChecked = ComputeCheckStateBasedOnVisibility(connectorCommandParameter);
            CheckableCommandParameter.SetChecked(parameter, shouldBeChecked);
            return true;
        }

        public static bool ShouldDisableCommandForConnector(IProcess connectorCommandParameter, ViewElementViewModel viewModel)
        {
            // Example: a connector with a port whose Channel is set, in a diagram whose root does
            // not support wire editing, is disabled; an unconnected connector is never disabled by
            // this check.
            return IsConnectorConnected(connectorCommandParameter) && !DiagramSupportsWireEditing(viewModel);
        }

        private static bool IsConnectorConnected(IProcess connectorContent)
        {
            return connectorContent.Ports.OfKind<ConnectorPortKind>().Any(port => port.Channel != null);
        }

        private static bool DiagramSupportsWireEditing(ViewElementViewModel contentViewModel)
        {
            // Walks up from the view model to the nearest root diagram view model; if there is
            // none, wire editing counts as unsupported.
            var rootViewModel = contentViewModel?.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
            if (rootViewModel == null)
            {
                return false;
            }
            return rootViewModel.SupportsWireEditing;
        }

        private static bool ComputeCheckStateBasedOnVisibility(ISystemModelContent connectorContent)
        {
            // Content without a SystemHardware document is shown unchecked.
            return SystemDocumentContent.TryGetDocumentContentFromSystemModelContent(connectorContent, out SystemHardware connectorDocument)
                && connectorDocument.IsContentVisible;
        }

        public static void OnTogglePortVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Needs a checkable parameter and system model content; a null IsChecked is treated as
            // hiding the port.
            if (!(parameter is CheckableCommandParameter isChecked) || !(parameter.Parameter is ISystemModelContent connector))
                return;

            ChangeConnectorVisibility(connector, isChecked.IsChecked ?? false);
        }

        internal static void ChangeConnectorVisibility(ISystemModelContent connector, bool visible)
        {
            // Content not rooted in a model is left unchanged.
            if (!connector.IsRooted())
            {
                return;
            }
            // The value is written inside a user-command transaction that is committed right after
            // the write.
            using (var transaction = connector.FindSystemModelFacade().TransactionManager.BeginTransaction("Setting port visibility", TransactionPurpose.UserCommand))
            {
                connector.SetValue(SystemDocumentSymbols.ShowInDiagram, visible);
                transaction.Commit();
            }
        }
    }
}
