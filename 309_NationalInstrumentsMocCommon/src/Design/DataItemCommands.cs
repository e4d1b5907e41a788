/*
 * Supplies two shell commands that toggle whether the selected data item editors are on the
 * connector pane: one for the ribbon check box and one for the context menu. Both share
 * HandleConnectDataItem, which sets every selected DataAccessorEditor and DataItemEditor to the
 * inverse of the current state inside one transaction. Their can-execute handlers always enable
 * the command. They only differ in what they report back: the check box gets a tri-state
 * IsChecked, and the menu gets an Add or Remove label. That state comes from
 * AreDataItemsConnected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides commands used by custom views in DesignMoc.
    /// </summary>
    public static class DataItemCommands
    {
        private static void HandleConnectDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
            DocumentEditSite site)
        {
            if (selection.Any())
            {
                // A mixed selection (null) counts as unchecked, so toggling connects every editor
                // rather than disconnecting the ones that were already connected.
                var connected = AreDataItemsConnected(selection);
                var isChecked = connected.HasValue && connected.Value;

                // The transaction is taken from the first selected element, and every editor
                // change in the loop is committed together as one user transaction named "Set
                // Usage".
                using (IActiveTransaction transaction = ((IElementViewModel)selection.First<IViewModel>()).Element.TransactionManager.BeginTransaction(
                    "Set Usage", TransactionPurpose.User))
                {
                    // Selected items that are neither DataAccessorEditor nor DataItemEditor are
                    // passed over without change.
                    foreach (IViewModel viewModel in selection)
                    {
                        DataAccessorEditor editor = viewModel as DataAccessorEditor;
                        if (editor != null)
                        {
                            editor.HandleConnect(!isChecked);
                        }
                        DataItemEditor dataItemEditor = viewModel as DataItemEditor;
                        if (dataItemEditor != null)
                        {
                            dataItemEditor.IsConnected = !isChecked;
                        }
                    }
                    // Commit runs only after every editor in the loop has been updated.
                    transaction.Commit();
                }
            }
        }

        private static bool HandleCanConnectDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
            DocumentEditSite site)
        {
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                // The tri-state result goes straight to the check box, so a mixed selection shows
                // as indeterminate.
                checkableParameter.IsChecked = AreDataItemsConnected(selection);
            }
            // The command is reported as executable for any selection, including one with no data
            // item editors.
            return true;
        }

        private static bool HandleCanConnectDataItemContextMenu(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
            DocumentEditSite site)
        {
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                bool? connected = AreDataItemsConnected(selection);
                // Only a fully connected selection offers Remove; mixed or unconnected selections
                // offer Add, matching what HandleConnectDataItem will do.
                checkableParameter.LabelTitle = connected.HasValue && connected.Value
                                            ? LocalizedStrings.DataItemCommands_RemoveFromConnectorPaneCommandName
                                            : LocalizedStrings.DataItemCommands_AddToConnectorPaneCommandName;
            }
            return true;
        }

        /// <summary>
        /// Returns true when no editor is unconnected, false when every editor is unconnected, and
        /// null when both kinds are present. A DataAccessorEditor counts as unconnected when
        /// HandleCanConnect() returns false, and a DataItemEditor when IsConnected is false. A
        /// selection without such editors yields true.
        /// </summary>
        private static bool? AreDataItemsConnected(IEnumerable<IViewModel> selection)
        {
            // True when at least one editor is connected, because the number of editors exceeds
            // the number of unconnected ones. For example, with 3 editors of which 1 is
            // unconnected, 3 > 1 gives true.
            bool someDataItems = selection.Where(vm => (vm is DataAccessorEditor) 
                || (vm is DataItemEditor)).Count() > selection.Where(vm => 
                ((vm is DataAccessorEditor) && !(((DataAccessorEditor)vm).HandleCanConnect())) 
                || ((vm is DataItemEditor) && !(((DataItemEditor)vm).IsConnected))).Count();
            // True when at least one editor is unconnected; in the 3-editor example this is true,
            // so the result is null.
            bool otherSelections = selection.Where(vm => ((vm is DataAccessorEditor) 
                && !(((DataAccessorEditor)vm).HandleCanConnect())) || ((vm is DataItemEditor) 
                && !(((DataItemEditor)vm).IsConnected))).Any();
            if (someDataItems && otherSelections)
                return null;
            // When no editor is connected, this gives false if any are unconnected and true for a
            // selection with no editors.
            return !otherSelections;
        }

        /// <summary>
        /// Provides an ICommandEx that can be used to change data item connection state.
        /// </summary>
        public static readonly ICommandEx DataItemConnectedCommand =
            new ShellSelectionRelayCommand(HandleConnectDataItem, HandleCanConnectDataItem)
            {
                UIType = "checkBox",
                UniqueId = "NI.VIDiagramNodeCommands:DataItemConnectedCommand",
                LabelTitle = LocalizedStrings.DataItemCommands_DataItemConnectedCommandName,
                LargeImageSource =
                    ResourceHelpers.LoadImage(typeof(DataItemCommands), "Resources/OnConnectorPane_32x32.png"),
                SmallImageSource =
                    ResourceHelpers.LoadImage(typeof(DataItemCommands), "Resources/OnConnectorPane_16x16.png")
            };

        /// <summary>
        /// Provides an ICommandEx that can be used to change data item connection state.
        /// </summary>
        public static readonly ICommandEx DataItemConnectedCommandContextMenu =
            new ShellSelectionRelayCommand(HandleConnectDataItem, HandleCanConnectDataItemContextMenu)
            {
                UniqueId = "NI.VIDiagramNodeCommands:DataItemConnectedCommand",
                LabelTitle = LocalizedStrings.DataItemCommands_DataItemConnectedCommandContextMenuName,
                LargeImageSource =
                    ResourceHelpers.LoadImage(typeof(DataItemCommands), "Resources/OnConnectorPane_32x32.png"),
                SmallImageSource =
                    ResourceHelpers.LoadImage(typeof(DataItemCommands), "Resources/OnConnectorPane_16x16.png"),
                Weight = 4.2
            };
    }
}
