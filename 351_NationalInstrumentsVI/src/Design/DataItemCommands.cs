using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Provides command implementations for DataItem commands.
	/// </summary>
	public static class DataItemCommands
	{
		/// <summary>
		/// Command to toggle whether associated DataItems should be on/off connector pane.
		/// </summary>
		public static readonly ICommandEx OnConnectorPaneCommand = new ShellSelectionRelayCommand(OnConnectorPane, CanExecuteOnConnectorPane)
		{
			LabelTitle = LocalizedStrings.DataItemCommands_OnConnectorPaneCommandName,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(DataItemCommands),  @"Resources/OnConnectorPane_32x32.png").Image,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(DataItemCommands),  @"Resources/OnConnectorPane_16x16.png").Image,
			UIType = "checkBox",
			UniqueId = @"NI.ControlCommands:OnConnectorPaneCommand",
		};

		/// <summary>
		/// Command to toggle whether associated DataItems should be on/off connector pane.
		/// This command is the same as the original OnConnectorPaneCommand except for changes 
		/// in its required properties to activate a context menu item behaviors.
		/// </summary>
		public static readonly ICommandEx OnConnectorPaneCommandContextMenu = new ShellSelectionRelayCommand(OnConnectorPane, CanExecuteOnConnectorPaneContextMenu)
		{
			LabelTitle = LocalizedStrings.DataItemCommands_OnConnectorPaneCommandName,
			UIType = "toggle",
			UniqueId = @"NI.ControlCommands:OnConnectorPaneCommandContextMenu",
			Weight = 5.2,
		};

		/// <summary>
		/// Command to find this <see cref="DataItem"/>.
		/// </summary>
		public static readonly ICommandEx FindCommand = new ShellSelectionRelayCommand()
		{
			LabelTitle = LocalizedStrings.DataItemCommands_FindCommandName,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(DataItemCommands), @"Resources/Find_32x32.png").Image,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(DataItemCommands), @"Resources/Find_16x16.png").Image,
			UniqueId = @"NI.ControlCommands:FindCommand"
		};

		/// <summary>
		/// Command to find control(s) on the front panel that control(s) this <see cref="DataItem"/>.
		/// </summary>
		public static readonly ICommandEx FindControlsCommand = new ShellSelectionRelayCommand(FindPanel, CanFindPanel)
		{
			LabelTitle = LocalizedStrings.DataItemCommands_FindControlsCommandName,
			UniqueId = @"NI.ControlCommands:FindControlsCommand"
		};

		/// <summary>
		/// Command to find terminal(s) on the block diagram that are associated with this <see cref="DataItem"/>.
		/// </summary>
		public static readonly ICommandEx FindTerminalsCommand = new ShellSelectionRelayCommand(FindTerminals, CanFindTerminals)
		{
			LabelTitle = LocalizedStrings.DataItemCommands_FindTerminalsCommandName,
			UniqueId = @"NI.ControlCommands:FindTerminalsCommand"
		};

		/// <summary>
		/// Command to find the data item that is on connector pane.
		/// </summary>
		public static readonly ICommandEx FindDataItemCommand = new ShellSelectionRelayCommand(FindDataItem, CanFindDataItem)
		{
			LabelTitle = LocalizedStrings.DataItemCommands_FindOnConnectorPaneCommandName,
			UniqueId = "NI.ControlCommands:FindDataItemCommand"
		};

		/// <summary>
		/// Toggles every selected data item onto or off the connector pane as one undoable step.
		/// The direction is decided once for the whole selection, so a mixed selection is never
		/// flipped item by item.
		/// </summary>
		private static void OnConnectorPane(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<DataItem> dataItems = GetDataItems(selection);

			// Use first data item's existing behavior as seed for others
			bool? state = dataItems.GetCheckedState(IsOnConnectorPane);
			// A mixed selection yields a null checked state, which counts as "not on the pane", so
			// a mixed selection adds the missing items rather than removing the present ones.
			bool isCurrentlyOnConnectorPane = state.HasValue && state.Value;

            // Add or remove selected data items from Transition Connector Pane
            if (dataItems.Any())
            {
                // All edits share one transaction taken from the first item's manager, so they
                // commit or roll back together. This assumes every selected item belongs to the
                // same manager.
                using (var transaction = dataItems.First().TransactionManager.BeginTransaction("Modify Connector Pane", TransactionPurpose.Model))
                {
                    foreach (var dataItem in dataItems)
                    {
                        // Items already in the target state are skipped, so adding an item that is
                        // already a parameter, or removing one that is not, never happens.
                        if (!isCurrentlyOnConnectorPane && !IsOnConnectorPane(dataItem))
                        {
                            dataItem.ConnectorPane.AddParameter(dataItem);                            
                        }
                        else if (isCurrentlyOnConnectorPane && IsOnConnectorPane(dataItem))
                        {
                            dataItem.ConnectorPane.RemoveParameter(dataItem);                           
                        }
                    }
                    transaction.Commit();
                }
            }
		}

        /// <summary>
        /// An item counts as on the connector pane exactly when it has a call direction other than
        /// None.
        /// </summary>
        private static bool IsOnConnectorPane(DataItem dataItem)
		{
			return dataItem.CallDirection != ParameterCallDirection.None;
		}

		/// <summary>
		/// Ribbon variant of the check: it reports the checked state (true, false or null for
		/// mixed) and is enabled whenever the selection maps to at least one data item.
		/// </summary>
		private static bool CanExecuteOnConnectorPane(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<DataItem> dataItems = GetDataItems(selection);
			if (dataItems.Any())
			{

				((ICheckableCommandParameter)parameter).IsChecked = dataItems.GetCheckedState(IsOnConnectorPane);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Context menu variant of the check: it is hidden on read-only editors and relabels itself
		/// to Add or Remove instead of showing a check mark.
		/// </summary>
		private static bool CanExecuteOnConnectorPaneContextMenu(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			if (site.EditControl != null && site.EditControl.IsReadOnly)
			{
				return false;
			}

			IEnumerable<DataItem> dataItems = GetDataItems(selection);
			if (dataItems.Any())
			{
				// If even one item is off the pane, the label reads Add, which matches
				// OnConnectorPane adding the missing items for a mixed selection.
				bool hasAnyNotOnConnectorPaneItem = !dataItems.All(IsOnConnectorPane);

				// Change the Context Menu label to reflect the correct action based on the nature of the selection.
				((ICheckableCommandParameter)parameter).LabelTitle = hasAnyNotOnConnectorPaneItem ?
					LocalizedStrings.DataItemCommands_ConnectorPaneContextMenuAddToConnectorPaneCommandName :
					LocalizedStrings.DataItemCommands_ConnectorPaneContextMenuRemoveFromConnectorPaneCommandName;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the first data accessor in the selection is used; the rest are ignored.
		/// </summary>
		private static void FindPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataItem dataItem = GetFirstDataItemFromDataAccessors(selection);
			if (dataItem != null)
			{
				DataItemEditor.FindControls(dataItem, site.DocumentEditor as System.Windows.DependencyObject, null);
			}
		}

		private static bool CanFindPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataItem dataItem = GetFirstDataItemFromDataAccessors(selection);
			// The command is enabled only if a front panel control actually exists for the item,
			// so executing it always has a target.
			return dataItem != null && DataItemEditor.FindControlForDataItem(dataItem) != null;
		}

		private static void FindTerminals(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			DataItem dataItem = GetFirstDataItem(selection);
			if (dataItem != null)
			{
				DataItemEditor.FindTerminals(dataItem, site.DocumentEditor as System.Windows.DependencyObject, new FindViewModelOptions(true, true, true), null);
			}
		}

		private static bool CanFindTerminals(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return GetFirstDataItem(selection) != null;
		}

		private static void FindDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
			DocumentEditSite site)
		{
			var dataItem = GetFirstDataItem(selection);
			if (dataItem != null)
			{
				DataItemEditor.FindDataItem(dataItem, site.DocumentEditor as System.Windows.DependencyObject);
			}
		}

		private static bool CanFindDataItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
			DocumentEditSite site)
		{
			var dataItem = GetFirstDataItem(selection);

			// Only items flagged ForCall can be found this way; for any other item the command
			// stays disabled.
			return dataItem != null && dataItem.ForCall;
		}

		/// <summary>
		/// The query is lazy and evaluated again on each enumeration. OnConnectorPane enumerates it
		/// several times, so each pass maps the selection afresh. Models that have no default data
		/// item are dropped.
		/// </summary>
		private static IEnumerable<DataItem> GetDataItems(IEnumerable<IViewModel> selection)
		{
			//BindableControlModel models have bindable properties that may be mapped to DataItems (e.g. BoundPropertyDescriptor) so convert
			//these lazily to the DataItem behind their "DefaultPropertyDataItem" as we might be accessing DataItems that haven't been
			//initialized, or don't even apply to the current Moc (e.g. Menu Bars in Native Windows)
			return selection.Select(viewModel => viewModel.Model)
						.OfType<UIModel>()
						.Select(model => DataItemHelpers.GetDefaultPropertyDataItem(model.ToBindable()))
						.Where(dataItem => dataItem != null);
		}

		private static DataItem GetFirstDataItem(IEnumerable<IViewModel> selection)
		{
			return GetDataItems(selection).FirstOrDefault();
		}
		
		/// <summary>
		/// The cast assumes every DataAccessorEditor wraps a DataAccessor model; any other model
		/// throws here.
		/// </summary>
		private static IEnumerable<DataItem> GetDataItemsFromDataAccessor(IEnumerable<IViewModel> selection)
		{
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
