using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides commands to edit visibility of dynamic ports.
    /// </summary>
    internal static class FlexiblePortsOverlayCommands
    {
        /// <summary>
        /// Command that toggles port visibility
        /// </summary>
        internal static readonly ICommandEx PortVisibility = new ShellSelectionRelayCommand(
            OnTogglePortVisibility,
            CanTogglePortVisibility)
        {
            MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
            Weight = 1
        };

        /// <summary>
        /// Get the visibility menu command with the given content as a parameter
        /// </summary>
        internal static ShellCommandInstance BuildCommandForSettingPortVisibility(ISystemModelContent port, DesignerEditControlViewModel activeDesignerViewModel)
        {
            // The parameter is the port itself, so the execute handler receives the content to
            // toggle; each menu item carries its own port.
            ShellCommandInstance visibilityMenuItem = PortVisibility.SetParameter(port);
            visibilityMenuItem.LabelTitle = port.AliasName;
            // Suffixing the port identifier keeps the id unique per port when several visibility
            // items appear in one menu.
            visibilityMenuItem.UniqueId = port.Identifier + ".PortVisibilityCommand";

            // The view model lookup goes through the port's system diagram content; when no view
            // model is found, or it is not a leaf view model, the item simply has no icon.
            var viewModelForPort = GetViewModelForContent(port, activeDesignerViewModel) as SystemHardwarePartsLeafViewModel;
            visibilityMenuItem.SmallImageSource = viewModelForPort?.Icon.ImageSource;

            return visibilityMenuItem;
        }

        /// <summary>
        /// Find the view model for the provided content.
        /// </summary>
        /// <param name="content">Content to find view model for.</param>
        /// <param name="activeDesignerViewModel">Selection in the system diagram.</param>
        /// <returns>System hardware view model.</returns>
        public static ISystemHardwareViewModel GetViewModelForContent(ISystemModelContent content, DesignerEditControlViewModel activeDesignerViewModel)
        {
            // Content that does not belong to a system diagram has no view model to find, so null
            // is returned rather than searching the designer.
            if (!content.TryGetSystemDocumentContent<ISystemDiagramContent>(out var sysDiagramContent))
            {
                return null;
            }
            // A null designer view model also yields null, so callers must handle a missing
            // result.
            return activeDesignerViewModel?.TryGetViewModelForModel(sysDiagramContent as Element) as ISystemHardwareViewModel;
        }

        /// <summary>
        /// Determines whether the Port Visibility command can be executed based on the current selection.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">Composition host.</param>
        /// <param name="site">Shell's document edit site.</param>
        /// <returns>True if the command can execute; false otherwise.</returns>
        public static bool CanTogglePortVisibility(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only the first view element in the selection is used to decide whether wire editing
            // applies.
            var activeDesignerViewModel = selection.OfType<ViewElementViewModel>().FirstOrDefault();
            var process = parameter.Parameter as IProcess;

            //the item that this command is attached to is not a port or is null
            if (activeDesignerViewModel == null
                || process == null)
            {
                return false;
            }

            //disables command for a connector connected to a port with no wire editing support
            if (ShouldDisableCommandForConnector(process, activeDesignerViewModel))
            {
                return false;
            }

            // The check mark mirrors the current visibility so that executing the command flips
            // it.
            var visible = ComputeCheckStateBasedOnVisibility(process);

            // This writes the check state onto the parameter as a side effect of the query, so the
            // displayed state refreshes whenever can-execute is evaluated.
            CheckableCommandParameter.SetChecked(parameter, visible);

            return true;
        }

        /// <summary>
        /// Get if the command should be disable on a connector based on if we have wire editing support
        /// and if the connector is connected
        /// </summary>
        /// <param name="connectorCommandParameter">The command parameter that holds the visibility command</param>
        /// <param name="viewModel">The currently selected view model</param>
        /// <returns>True if the command should be disabled, false otherwise</returns>
        public static bool ShouldDisableCommandForConnector(IProcess connectorCommandParameter, ViewElementViewModel viewModel)
        {
            // Unconnected connectors can always be toggled; a connected one is blocked only when
            // the diagram cannot edit wires.
            return IsConnectorConnected(connectorCommandParameter) && !DiagramSupportsWireEditing(viewModel);
        }

        /// <summary>
        /// Determine if the terminal or signal is connected.
        /// </summary>
        /// <param name="connectorContent">Selected connector.</param>
        /// <returns>True if the connector is connected; otherwise false.</returns>
        private static bool IsConnectorConnected(IProcess connectorContent)
        {
            // A connector counts as connected when any of its connector ports has a channel
            // attached.
            return connectorContent.Ports.OfKind<ConnectorPortKind>().Any(port => port.Channel != null);
        }

        /// <summary>
        /// Determine if the diagram supports wire editing.
        /// </summary>
        /// <param name="contentViewModel">Currently selected view model.</param>
        /// <returns>True if we have wire editing support; otherwise false.</returns>
        private static bool DiagramSupportsWireEditing(ViewElementViewModel contentViewModel)
        {
            var systemDiagramRootViewModel = contentViewModel?.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();

            // Without a system diagram root among the ancestors, wire editing is treated as
            // unsupported.
            if (systemDiagramRootViewModel == null)
            {
                return false;
            }

            return systemDiagramRootViewModel.SupportsWireEditing;
        }
        
        /// <summary>
        /// Computes the visibility state of a given system model content's parent connector
        /// </summary>
        /// <param name="connectorContent">Content visibility to be computed</param>
        /// <returns>True or false depending on if the connector is visible or not</returns>
        private static bool ComputeCheckStateBasedOnVisibility(ISystemModelContent connectorContent)
        {
            // Content that is not system hardware reports as hidden, so its check mark starts
            // cleared.
            if (connectorContent.TryGetSystemDocumentContent<SystemHardware>(out var sysHardware))
            {
                return sysHardware.IsContentVisible;
            }

            return false;
        }

        /// <summary>
        /// Change portVisibility of an ISystemModelContent port
        /// </summary>
        /// <param name="parameter">The command that was invoked</param>
        /// <param name="selection">ViewModeles that are selected</param>
        /// <param name="host">Composition host</param>
        /// <param name="site">documentEditSite</param>
        public static void OnTogglePortVisibility(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Both an ICheckable parameter and system model content are required; otherwise
            // execution is a silent no-op.
            if (!(parameter is CheckableCommandParameter checkableCommandParameter)
                || !(parameter.Parameter is ISystemModelContent connectorContent))
            {
                return;
            }
           
            // An unset check state is treated as false, which hides the port.
            ChangeConnectorVisibility(connectorContent, checkableCommandParameter.IsChecked.GetValueOrDefault());
        }

        /// <summary>
        /// Makes a given connector invisible or visible
        /// </summary>
        /// <param name="connector">The connector to have its visibility changed</param>
        /// <param name="visible">The visibility to assign to the connector</param>
        internal static void ChangeConnectorVisibility(ISystemModelContent connector,bool visible)
        {
            // Unrooted content has no system model facade or transaction manager, so the change is
            // skipped entirely.
            if (connector.IsRooted())
            {
                string beginTransactionLabel = "Setting port visibility";

                // A non-user transaction wraps the edit; disposing without commit, as when
                // SetValue throws, leaves the value unchanged.
                using (var transaction = connector.FindSystemModelFacade().TransactionManager.BeginTransaction(
                    beginTransactionLabel,
                    TransactionPurpose.NonUser))
                {
                    connector.SetValue<bool>(SystemDocumentSymbols.ShowInDiagram, visible);
                    transaction.Commit();
                }
            }
        }
    }
}
