/*
 * Defines the shell commands that act on the data items behind the current selection: putting
 * items on or taking them off the connector pane, and finding related controls, terminals or
 * connector-pane entries. Each command pairs an execute handler with a can-execute handler. Both
 * handlers turn the selection into data items through the private helpers at the end, so a
 * selection with no usable data item disables the command. The can-execute handlers also write the
 * checkbox state or the menu label into the command parameter. All connector-pane edits for one
 * selection are made in a single transaction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Commands some <see cref="DataItem"/> operations
    /// </summary>
    public static class DataItemCommands
    {
        /// <summary>
        /// Command to toggle whether a <see cref="DataItem"/> is on the connector pane
        /// </summary>
        public static readonly ICommandEx OnConnectorPaneCommand =
            new ShellSelectionRelayCommand(OnConnectorPane, CanExecuteOnConnectorPane)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_OnConnectorPaneCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataItemCommands), "Resources/OnConnectorPane_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataItemCommands), "Resources/OnConnectorPane_16x16.png"),
                UIType = "checkBox",
                UniqueId = "NI.ControlCommands:OnConnectorPaneCommand"
            };

        /// <summary>
        /// Command to toggle whether a <see cref="DataItem"/> is on the connector pane to be on the connector pane context menu
        /// </summary>
        public static readonly ICommandEx OnConnectorPaneCommandContextMenu =
            new ShellSelectionRelayCommand(OnConnectorPane, CanExecuteOnConnectorPaneContextMenu)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_OnConnectorPaneCommandName,
                UIType = "toggle",
                UniqueId = "NI.ControlCommands:OnConnectorPaneCommandContextMenu",
                Weight = 5.2
            };

        /// <summary>
        /// Command to find a <see cref="DataItem"/> in one or more documents
        /// </summary>
        public static readonly ICommandEx FindCommand =
            new ShellSelectionRelayCommand(null)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_FindCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataItemCommands), "Resources/Find_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DataItemCommands), "Resources/Find_16x16.png"),
                UniqueId = "NI.ControlCommands:FindCommand"
            };

        /// <summary>
        /// Command to find a control in one or more GUI documents
        /// </summary>
        public static readonly ICommandEx FindControlsCommand =
            new ShellSelectionRelayCommand(FindPanel, CanFindPanel)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_FindControlsCommandName,
                UniqueId = "NI.ControlCommands:FindControlsCommand"
            };

        /// <summary>
        /// Command to find a <see cref="DataItem"/> in one or more block diagram documents
        /// </summary>
        public static readonly ICommandEx FindTerminalsCommand =
            new ShellSelectionRelayCommand(FindTerminals, CanFindTerminals)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_FindTerminalsCommandName,
                UniqueId = "NI.ControlCommands:FindTerminalsCommand"
            };

        /// <summary>
        /// Command to find a control on the connector pane found selected in the block diagram
        /// </summary>
        public static readonly ICommandEx FindDataItemCommand =
            new ShellSelectionRelayCommand(FindDataItem, CanFindDataItem)
            {
                LabelTitle = LocalizedStrings.DataItemCommands_FindOnConnectorPaneCommandName,
                UniqueId = "NI.ControlCommands:FindDataItemCommand"
            };

        #region Command Handlers

        /// <summary>
        /// Shared by the ribbon checkbox and the context-menu toggle, so both commands change the
        /// selection the same way.
        /// </summary>
        private static void OnConnectorPane(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dataItems = GetDataItems(selection);

            // The aggregate state is computed once, before any item changes, so each item's change
            // depends on the selection's starting state and not on earlier changes in the loop.
            var checkedState = CommandHelpers.GetCheckedState(dataItems, IsOnConnectorPane);

            // A null state is treated like unchecked. Then the loop only adds items; it removes
            // items only when the state is exactly true.
            var isOnConnectorPane = checkedState.HasValue && checkedState.Value;

            // Needed because First() below throws on an empty sequence. The first item's
            // transaction manager is used for the whole batch.
            if (dataItems.Any())
            {
                // Every add and remove joins this one transaction, and Commit runs only after the
                // loop has finished.
                using (var t = dataItems.First().TransactionManager.BeginTransaction("Modify Connector Pane"))
                {
                    foreach (var dataItem in dataItems)
                    {
                        // Items already in the target state are skipped. For example, if the state
                        // is false and one item is on the pane and one is off, only the second is
                        // added and the first is left alone.
                        if (!isOnConnectorPane && !IsOnConnectorPane(dataItem))
                        {
                            dataItem.ConnectorPane.AddParameter(dataItem);
                        }
                        else if (isOnConnectorPane && IsOnConnectorPane(dataItem))
                        {
                            dataItem.ConnectorPane.RemoveParameter(dataItem);
                        }
                    }

                    t.Commit();
                }
            }
        }

        /// <summary>
        /// An item counts as on the pane for any call direction other than NotOnConnectorPane.
        /// </summary>
        private static bool IsOnConnectorPane(DataItem dataItem)
        {
            return dataItem.CallDirection != DiagramParameterCallDirection.NotOnConnectorPane;
        }

        /// <summary>
        /// Enabled when the selection yields any data item. It first pushes the aggregate checked
        /// state into the parameter, so the parameter must be an ICheckableCommandParameter or the
        /// cast throws.
        /// </summary>
        private static bool CanExecuteOnConnectorPane(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dataItems = GetDataItems(selection);

            if (dataItems.Any())
            {
                ((ICheckableCommandParameter)parameter).IsChecked = CommandHelpers.GetCheckedState(dataItems, IsOnConnectorPane);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The context-menu version. It sets the menu label instead of a checked state, and it is
        /// also disabled in a read-only editor.
        /// </summary>
        private static bool CanExecuteOnConnectorPaneContextMenu(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A null EditControl does not disable the command; only a non-null, read-only one
            // does.
            if (site.EditControl != null && site.EditControl.IsReadOnly)
                return false;

            var dataItems = GetDataItems(selection);

            if (dataItems.Any())
            {
                // The label offers "add" unless every item is already on the pane. For example,
                // one item on and one off gives addToConnectorPane = true.
                var addToConnectorPane = !dataItems.All(IsOnConnectorPane);

                parameter.LabelTitle = addToConnectorPane ? LocalizedStrings.DataItemCommands_ConnectorPaneContextMenuAddToConnectorPaneCommandName : LocalizedStrings.DataItemCommands_ConnectorPaneContextMenuRemoveFromConnectorPaneCommandName;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the other find commands, this one reads data items only from selected
        /// DataAccessorEditor view models, and it searches for the first one found.
        /// </summary>
        private static void FindPanel(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataItem = GetFirstDataItemFromDataAccessors(selection);
            if (dataItem != null)
            {
                DataItemEditor.FindControls(dataItem, site.DocumentEditor);
            }
        }

        private static bool CanFindPanel(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataItem = GetFirstDataItemFromDataAccessors(selection);
            // Enabled only when a first data item exists and DataItemEditor resolves a control for
            // it, so the execute handler is not offered when there is nothing to find.
            return dataItem != null && DataItemEditor.FindControlForDataItem(dataItem) != null;
        }

        private static void FindTerminals(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only the first data item from the UIModel-backed selection is searched; the rest are
            // ignored.
            var dataItem = GetFirstDataItem(selection);
            if (dataItem != null)
            {
                DataItemEditor.FindTerminals(
                    dataItem,
                    site.DocumentEditor,
                    new FindViewModelOptions(true, true, true));
            }
        }

        private static bool CanFindTerminals(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataItem = GetFirstDataItem(selection);
            // Unlike CanFindPanel, no lookup is made here; any first data item enables the
            // command.
            return dataItem != null;
        }

        private static void FindDataItem(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataItem = GetFirstDataItem(selection);
            if (dataItem != null)
            {
                DataItemEditor.FindDataItem(dataItem, site.DocumentEditor);
            }
        }

        private static bool CanFindDataItem(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataItem = GetFirstDataItem(selection);
            // Also requires ForCall on the first data item.
            return dataItem != null && dataItem.ForCall;
        }
        #endregion

        /// <summary>
        /// Maps each selected view model to its model, keeps only UIModel instances, takes each
        /// one's default property data item through its bindable form, and drops nulls. The query
        /// is lazy, so every Any, First, All or foreach call runs it again over the selection.
        /// </summary>
        private static IEnumerable<DataItem> GetDataItems(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(viewModel => viewModel.Model)
                .OfType<UIModel>()
                .Select(model => model.ToBindable().GetDefaultPropertyDataItem())
                .Where(dataItem => dataItem != null);
        }

	    private static DataItem GetFirstDataItem(IEnumerable<IViewModel> selection)
	    {
	        // Returns null when the selection yields no data item, which is what the callers test
	        // for.
	        return GetDataItems(selection).FirstOrDefault();
	    }

	    private static IEnumerable<DataItem> GetDataItemsFromDataAccessor(IEnumerable<IViewModel> selection)
	    {
            // Casts each DataAccessorEditor's model to DataAccessor. Null DataItem values are not
            // filtered here, so the first result can be null.
            return selection
                .OfType<DataAccessorEditor>()
                .Select(viewModel => (DataAccessor)viewModel.Model)
                .Select(model => model.DataItem);
        }

        private static DataItem GetFirstDataItemFromDataAccessors(IEnumerable<IViewModel> selection)
        {
            return GetDataItemsFromDataAccessor(selection).FirstOrDefault();
        }
    }
}
