using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Internal.MAX;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Main view showing the settings of an item
	/// </summary>
	public partial class MainWindow
	{
		#region ViewFactory

		/// <summary>
		/// Factory for creating instances of MainWindow used for remote systems
		/// </summary>
		[ExportViewFactory("{C43DDC69-003E-4169-8513-36F02F8814F0}")]
		public class RemoteProviderFactory : IViewFactory
		{
			/// <summary>
			/// Creates the view.
			/// </summary>
			/// <param name="itemUI">The item UI.</param>
			/// <param name="site">The site.</param>
			public UIElement CreateView(object itemUI, IViewSite site)
			{
				// The item UI must implement IUixmlItem or this cast throws; the remote and local
				// factories build the same view.
				var mainWindow = new MainWindow(new FoundItem((IUixmlItem)itemUI));
				// The site must be registered before the view is returned so save, revert and
				// operation messages reach this instance.
				mainWindow.RegisterViewSite(site);
				return mainWindow;
			}
		}

		/// <summary>
		/// Factory for creating instances of MainWindow used for local systems
		/// </summary>
		[ExportViewFactory("{FA603C9A-0B40-4F41-9556-214702ABF062}")]
		public class CategoryProviderFactory : IViewFactory
		{
			/// <summary>
			/// Creates the view.
			/// </summary>
			/// <param name="itemUI">The item UI.</param>
			/// <param name="site">The site.</param>
			public UIElement CreateView(object itemUI, IViewSite site)
			{
				var mainWindow = new MainWindow(new FoundItem((IUixmlItem)itemUI));
				mainWindow.RegisterViewSite(site);
				return mainWindow;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// TextBox that is in edit mode
		/// </summary>
		private TextBox _editingTextBox;

		/// <summary>
		/// DependencyProperty backing RowTemplateSelector so it can be provided via binding.
		/// </summary>
		public static readonly DependencyProperty RowTemplateSelectorProperty = DependencyProperty.Register("RowTemplateSelector", typeof(PropertyRowTemplateSelector), typeof(MainWindow), new PropertyMetadata());

		/// <summary>
		/// Stores a control if it is marked as invalid
		/// </summary>
		private List<FrameworkElement> _invalidControls;

		/// <summary>
		/// Updated by the ComboBox DropDownOpened/DropDownClosed handlers and used by the mouse wheel handler to prevent values from changing while a ComboBox is dropped down
		/// </summary>
		private bool _comboBoxOpen;

		#endregion

		#region Construction and Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="MainWindow"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public MainWindow(FoundItem item)
		{
			// Named elements such as SettingsPanel and the resources exist only after
			// InitializeComponent, so it must come first.
			InitializeComponent();

			ItemModel = item;
			// Runs before the page state is set so an item opened mid-operation shows as busy from
			// the start.
			InitializeItemState();

			_invalidControls = new List<FrameworkElement>();

			// Set before UpdatePageState so the first template selection and colour apply to a
			// bound panel.
			SettingsPanel.DataContext = ItemModel;
			// Not animated here: the initial background is set directly so a newly opened page
			// does not fade in.
			UpdatePageState(animate: false);

			ItemModel.PropertyChanged += ItemModel_PropertyChanged;
			// Subscribed last so no change notifications arrive while construction is incomplete.
			ItemModel.BagContentsAddedOrRemoved += ItemModel_BagContentsAddedOrRemoved;
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>The item.</value>
		public FoundItem ItemModel { get; private set; }

		/// <summary>
		/// Gets the template selector for items that derive from PropertyRowModel.
		/// </summary>
		/// <returns>The template selector for items that derive from PropertyRowModel.</returns>
		public PropertyRowTemplateSelector RowTemplateSelector
		{
			get { return (PropertyRowTemplateSelector)GetValue(RowTemplateSelectorProperty); }
			private set { SetValue(RowTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Unregisters events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ViewSite_Destroyed(object sender, EventArgs e)
		{
			// Only PropertyChanged is detached here; BagContentsAddedOrRemoved stays subscribed.
			ItemModel.PropertyChanged -= ItemModel_PropertyChanged;
			this.ItemModel.UnloadItem();
		}

		/// <summary>
		/// Finds the DatePickerTextbox inside a Datepicker DependencyObject.
		/// </summary>
		/// <param name="datePickerDP">DependencyObject to get DatePickerTextBox from</param>
		/// <returns>DatePickerTextBox inside a Datepicker DependencyObject</returns>
		private static DatePickerTextBox GetDatePickerTextBox(DependencyObject datePickerDP)
		{
			if (datePickerDP == null)
				return null;

			// Depth-first walk of the visual tree, returning the first DatePickerTextBox found at
			// any depth.
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(datePickerDP); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(datePickerDP, i);
				// recursive search into the child if it is not a DatePickerTextBox itself
				var dptb = child as DatePickerTextBox ?? GetDatePickerTextBox(child);

				if (dptb != null)
					return dptb;
			}
			return null;
		}

		/// <summary>
		/// Initializes the textbox watermark.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void DatePicker_Loaded(object sender, RoutedEventArgs e)
		{
			// get datepicker control
			var datePicker = sender as DatePicker;

			if (datePicker == null)
				return;

			// find datepickertextbox
			var datePickerTextBox = GetDatePickerTextBox(datePicker);

			if (datePickerTextBox == null)
				return;

			// PART_Watermark is the template part the DatePickerTextBox uses for its placeholder
			// text.
			var watermark = datePickerTextBox.Template.FindName("PART_Watermark", datePickerTextBox) as ContentControl;

			// if watermark is available set shortdatepattern for watermark (default culture behavior)
			if (watermark != null)
				watermark.Content = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
		}

		#endregion

		#region Bag callbacks to editing UI

		/// <summary>
		/// Update the page when the items children change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ItemModel_BagContentsAddedOrRemoved(object sender, EventArgs e)
		{
			// Template selector cached properties, is potentially stale due to children addition/removal.
			RowTemplateSelector = null;
			// Reassigning the selector (via UpdatePageState) after clearing it makes the
			// ItemsControl re-run template selection for the changed children.
			UpdatePageState(false);
		}

		/// <summary>
		/// Handles the RefreshRequested event from the UIXML-to-MAX view bridge
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ViewSite_RefreshRequested(object sender, EventArgs e)
		{
			ItemModel.Refresh(false);
		}

		/// <summary>
		/// Handles the message sent when the user clicks "Save" on the MAX toolbar.
		/// </summary>
		/// <param name="wParam">The wParam of the message</param>
		/// <param name="lParam">The lParam of the message</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_ApplyRequested(IntPtr wParam, IntPtr lParam)
		{
			// Commits a half-typed value that has not lost focus yet, so Save writes what the user
			// sees.
			FlushEditingTextBox();

			ItemModel.Save();

			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles the message sent when the user clicks "Change Settings" on the MAX toolbar.
		/// </summary>
		/// <param name="wParam">The wParam of the message</param>
		/// <param name="lParam">The lParam of the message</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_RevertRequested(IntPtr wParam, IntPtr lParam)
		{
			// Commit any values edited in the UI; otherwise they won't be reverted and may produce errors when the UI is rebuilt
			FlushEditingTextBox();
			// Invalid entries are reset from their models before refresh so the rebuilt UI does
			// not inherit validation errors.
			RevertInvalidControls();

			// Set focus to the details scroll region; otherwise a control may try to commit its current value which may be invalid
			DetailsScrollView.Focus();

			// Refresh(true) here is the revert path; plain refreshes elsewhere pass false.
			ItemModel.Refresh(true);

			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles the message sent when MAX believes the permissions for the current item may have changed
		/// </summary>
		/// <param name="wParam">The wParam of the message</param>
		/// <param name="lParam">The lParam of the message</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_PermissionsUpdated(IntPtr wParam, IntPtr lParam)
		{
			ItemModel.UpdatePermissions();

			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles the message sent when firmware updates or firmware erasure status has changed.
		/// </summary>
		/// <param name="wParam">The wParam of the message is an int (using IntPtr convention) of type FirmwareStatus to update progress.</param>
		/// <param name="lParam">The lParam of the message is the progress event args.</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_FirmwareStatusUpdated(IntPtr wParam, IntPtr lParam)
		{
			// Both message parameters are packed integers: wParam a FirmwareStatus value, lParam
			// the progress amount.
			ItemModel.UpdateFirmwareProgress((FirmwareStatus)(int)wParam, (int)lParam);
			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles the message sent when an item operation starts (ReInitialize, Self-Test, etc.)
		/// </summary>
		/// <param name="wParam">The wParam of the message is an int (using IntPtr convention) of type ItemOperation that specifies the operation that was started</param>
		/// <param name="lParam">The lParam of the message isn't currently used</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_OperationStarted(IntPtr wParam, IntPtr lParam)
		{
			var operation = (ItemOperation)(int)wParam;
			if (operation == ItemOperation.FirmwareUpdate)
			{
				// Commit any values edited in the UI; otherwise they won't be reverted and may produce errors when the UI is rebuilt
				// This is only necessary when UpdateFirmware because that causes the device to reboot.
				FlushEditingTextBox();
			}

			// Every operation, including firmware update, is forwarded after the optional flush.
			ItemModel.StartOperation(operation);

			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles the message sent when an item operation completes (ReInitialize, Self-Test, etc.)
		/// </summary>
		/// <param name="wParam">The wParam of the message isn't currently used</param>
		/// <param name="lParam">The lParam of the message is the operation result structure</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_OperationCompleted(IntPtr wParam, IntPtr lParam)
		{
			// lParam points to an unmanaged ViewOperationResult; the struct layout must match the
			// sender's.
			var result = (ViewOperationResult)Marshal.PtrToStructure(lParam, typeof(ViewOperationResult));
			ItemModel.EndOperation(result);

			return IntPtr.Zero;
		}

		/// <summary>
		/// Handles a message request to refresh the view
		/// </summary>
		/// <param name="wParam">The wParam of the message, isn't currently used</param>
		/// <param name="lParam">The lParam of the message, isn't currently used</param>
		/// <returns>The result of the message (ZERO means success)</returns>
		private IntPtr ViewSite_RefreshConnectedState(IntPtr wParam, IntPtr lParam)
		{
			ItemModel.Refresh(false);

			return IntPtr.Zero;
		}

		#endregion

		#region Page visual state

		/// <summary>
		/// When an item is added or removed from MAX we will be shown even though we are offline
		/// and therefore it is invalid to read/apply properties.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ItemModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "PresentStatus")
			{
				UpdatePageState(true);
			}
		}

		/// <summary>
		/// Update the page to be read-only/read-write depending on the item's present status
		/// </summary>
		/// <param name="animate">if set to <c>true</c> animate.</param>
		private void UpdatePageState(bool animate)
		{
			var itemPresentStatus = ItemModel.PresentStatus;
			// A raw status of -1 also counts as online, so the page stays editable for that value.
			var isOnline = itemPresentStatus == IsPresentStatus.Present || (int)itemPresentStatus == -1;

			// Check if item has configurable properties and Hide properties accordingly.
			bool isConfigurable = true;
			// If the configurable query fails with SysApiException the page stays editable
			// (default true).
			try
			{
				isConfigurable = ItemModel.ItemUI.GetIsItemConfigurable();
			}
			catch (SysApiException)
			{
			}

			var templateSelectorResource = isConfigurable ? "PropertyRowSelector" : "ReadonlyPropertyRowSelector";

			// Setting the dependency property rebinds the properties ItemsControl through
			// ElementName=Page, re-templating every row.
			RowTemplateSelector = (PropertyRowTemplateSelector)Resources[templateSelectorResource];

			if (animate)
			{
				string stateName = isOnline ? "OnlineTransition" : "OfflineTransition";
				((System.Windows.Media.Animation.Storyboard)(Resources[stateName])).Begin();
			}
			else
			{
				// 240 gray equals #FFF0F0F0, the same colour the OfflineTransition storyboard
				// animates to.
				const byte UnboundBackgroundColor = 240;
				// A fresh brush is assigned each time, giving the storyboards an unfrozen
				// SolidColorBrush to animate.
				SettingsPanel.Background = new System.Windows.Media.SolidColorBrush(isOnline ? Colors.White : System.Windows.Media.Color.FromRgb(UnboundBackgroundColor, UnboundBackgroundColor, UnboundBackgroundColor));
			}
		}

		/// <summary>
		/// If the item is currently busy then it should stay busy
		/// </summary>
		private void InitializeItemState()
		{
			// Any failure is logged and swallowed so construction of the view never fails here.
			try
			{
				var operation = ItemModel.ItemUI.GetCurrentOperation();
				if (operation == ItemOperation.None)
				{
					// Only an idle item is told it is loaded; a busy one starts its operation
					// state instead.
					ItemModel.NotifyDelayedLoaded();
				}
				else
				{
					ItemModel.StartOperation(operation);
				}
			}
			catch (Exception ex)
			{
				// Log the error, but don't fail.
				System.Diagnostics.Debug.WriteLine("[MainWindow] InitializeItemState, " + ex);
			}
		}

		#endregion

		#region Register view callbacks

		/// <summary>
		/// Registers the view site.
		/// </summary>
		/// <param name="host">The host.</param>
		private void RegisterViewSite(IViewSite host)
		{
			// These subscriptions keep this view alive as long as the host holds the site.
			host.RefreshRequested += ViewSite_RefreshRequested;
			host.Destroyed += ViewSite_Destroyed;
			host.RegisterMessageHandler("NI:MAX:ViewRevert", ViewSite_RevertRequested);
			host.RegisterMessageHandler("NI:MAX:ViewApply", ViewSite_ApplyRequested);
			host.RegisterMessageHandler("NI:MAX:OperationStarted", ViewSite_OperationStarted);
			host.RegisterMessageHandler("NI:MAX:OperationCompleted", ViewSite_OperationCompleted);
			host.RegisterMessageHandler("NI:MAX:PermissionsUpdated", ViewSite_PermissionsUpdated);
			host.RegisterMessageHandler("NI:MAX:FirmwareStatusUpdated", ViewSite_FirmwareStatusUpdated);
			host.RegisterMessageHandler(MessageConstants.RefreshConnectedState, ViewSite_RefreshConnectedState);
		}

		#endregion Register View Callbacks

		#region Implementation

		/// <summary>
		/// Handle any controls that need to be updated when focus is set on a particular control in the PageContent control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void PageContent_GotFocus(object sender, RoutedEventArgs e)
		{
			var originalSource = e.OriginalSource as TextBox;
			if (originalSource != null)
			{
				// Since a textbox was focused, register for changed events. Editable textboxes will be
				// handled in the TextBoxProperty_TextChanged event handler.
				if (originalSource.IsEnabled && !originalSource.IsReadOnly)
				{
					// Only editable TextBoxes are watched, and only while focused, so programmatic
					// text updates elsewhere do not mark the page as editing.
					originalSource.TextChanged += TextBoxProperty_TextChanged;
				}
			}
		}

		/// <summary>
		/// Handle any controls that need to be updated when focus is lost on a particular control in the PageContent control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void PageContent_LostFocus(object sender, RoutedEventArgs e)
		{
			var originalSource = e.OriginalSource as TextBox;
			if (originalSource != null)
			{
				// Since a textbox lost focus, remove it from the textbox changed registration.
				if (originalSource.IsEnabled && !originalSource.IsReadOnly)
				{
					// Unsubscribing here pairs with the subscription in GotFocus so a handler is
					// never added twice.
					originalSource.TextChanged -= TextBoxProperty_TextChanged;
					if (_editingTextBox != null)
					{
						_editingTextBox = null;
						// Recomputed after clearing the editing box so the model can refresh again
						// unless invalid controls remain.
						ItemModel.BagNeedsUIChanges = BagNeedsUIChanges;
					}
				}
			}
		}

		#endregion

		#region View Event Handlers

		/// <summary>
		/// Clear the displayed message
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void BannerClose_Click(object sender, RoutedEventArgs e)
		{
			ItemModel.OperationStatus = null;
		}

		/// <summary>
		/// Run a command given for an item by the UIXML
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void Command_Click(object sender, RoutedEventArgs e)
		{
			// The command button's Tag holds its CommandModel; other sources are ignored.
			var model = ((Button)e.OriginalSource).Tag as CommandModel;

			if (model != null)
			{
				var commandDefinition = model.CommandDefinition;

				// we may need to prompt the user to save/revert before processing some commands
				if (ItemModel.IsDirty && commandDefinition.RequiresSave())
				{
					// Save or revert is required before these commands run, so the command is not
					// started here.
					ShowSaveRevertDialog(commandDefinition);

					return;
				}

				// check whether the command is Update Firmware
				if (commandDefinition.CommandIDMatches(ItemXmlConstants.UpdateFirmwareCommandID))
				{
					ShowFirmwareDialog(ItemModel);

					return;
				}

				// check whether the command is Erase Firmware.
				if (commandDefinition.CommandIDMatches(ItemXmlConstants.EraseFirmwareCommandID))
				{
					ConfirmAndStartEraseFirmware(ItemModel);

					return;
				}

				// check whether the command is Change Calibration Passoword, we handle it in device, rather than class configurator
				if (commandDefinition.CommandIDMatches(ItemXmlConstants.ChangeCalPasswordCommandID))
				{
					ItemModel.ChangeCalibrationPassword();

					return;
				}

				// Any command not specifically handled above can be run with the standard delegation pattern
				ItemModel.RunCommand(commandDefinition);
			}
		}

		/// <summary>
		/// Adds a vendor column when the child table supports it.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void DataGrid_Loaded(object sender, RoutedEventArgs e)
		{
			// Loaded fires each time the grid is loaded into the tree; the vendor column is added
			// only if it is not already present.
			var dataGrid = (DataGrid)e.OriginalSource;
			var dataContext = dataGrid.DataContext as ChildTableViewModel;
			if (dataContext != null)
			{
				if (dataContext.SupportsVendor && !dataGrid.Columns.Any(c => Equals(c.Header, StringLibrary.VendorLabel)))
				{
					var textColumn = new DataGridTextColumn
					{
						Header = StringLibrary.VendorLabel,
						Binding = new Binding("Vendor"),
						ElementStyle = (Style)Resources["DataGridTextStyle"]
					};

					dataGrid.Columns.Add(textColumn);
				}
			}
		}

		/// <summary>
		/// Browse to child table's item when the user selects a row.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void DataGridRow_Selected(object sender, RoutedEventArgs e)
		{
			var dgr = (DataGridRow)e.OriginalSource;
			var ctm = dgr.Item as TableRowModel;

			if (ctm != null)
			{
				ctm.BrowseToChild();
			}

			// Deselected at once so the row acts like a link and the same row can be chosen again.
			dgr.IsSelected = false;
		}

		/// <summary>
		/// Moves the content vertically in perportion to the wheel's delta.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
		private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// When Combobox drop down is open don't do anything.
			if (!_comboBoxOpen)
			{
				var scrollViewer = (ScrollViewer)sender;
				// Delta is subtracted because a positive wheel delta means scrolling up; marking
				// it handled stops inner controls from also scrolling.
				scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
				// Without this, a wheel over a closed ComboBox could change its value as the page
				// scrolls.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Set indicate flag when dropdown of the combo box is open 
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ComboBox_DropDownOpened(object sender, EventArgs e)
		{
			_comboBoxOpen = true;
		}

		/// <summary>
		/// Clears the indicate flag when dropdown of the combo box is Closed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ComboBox_DropDownClosed(object sender, EventArgs e)
		{
			_comboBoxOpen = false;
		}

		#endregion View Event Handlers

		#region Command Helpers

		/// <summary>
		/// Show the save/revert dialog
		/// </summary>
		/// <param name="commandDefinition">The command definition.</param>
		private void ShowSaveRevertDialog(CommandDefinition commandDefinition)
		{
			// Firmware update and erase get their own title so the user sees which action needs
			// the save.
			string dialogTitle = StringLibrary.UnsavedChanges;
			// using default title for generic case.

			if (commandDefinition.CommandIDMatches(ItemXmlConstants.UpdateFirmwareCommandID))
			{
				// give user context for why they have to save
				dialogTitle = StringLibrary.UpdateFirmware;
			}
			else if (commandDefinition.CommandIDMatches(ItemXmlConstants.EraseFirmwareCommandID))
			{
				// give user context for why they have to save
				dialogTitle = StringLibrary.EraseFirmware;
			}

			ShowSaveRevertDialog(dialogTitle);
		}

		/// <summary>
		/// Shows the save revert dialog given the dialog title.
		/// </summary>
		/// <param name="title">The dialog title.</param>
		private void ShowSaveRevertDialog(string title)
		{
			MessageBox.Show(StringLibrary.SaveRevertNeeded, title);
		}

		/// <summary>
		/// Confirms the and starts asynchronous firmware erase for device, given the specific item.
		/// </summary>
		/// <param name="item">The device to start erasing firmware.</param>
		private void ConfirmAndStartEraseFirmware(FoundItem item)
		{
			// Erasing only starts on an explicit Yes; closing or No does nothing.
			if (MessageBox.Show(StringLibrary.FirmwareEraseConfirmation, StringLibrary.EraseFirmware, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
			{
				StartEraseFirmware();
			}
		}

		/// <summary>
		/// Starts asynchronous firmware erase.
		/// </summary>
		private void StartEraseFirmware()
		{
			ItemModel.BeginEraseFirmware();
		}

		/// <summary>
		/// Shows the firmware dialog given the found item.
		/// </summary>
		/// <param name="item">The device to get the firmware from.</param>
		private void ShowFirmwareDialog(FoundItem item)
		{
			if (item.SupportsFirmwareUpdate)
			{
				// Results are handled in the Closed event, not after this call returns.
				var dialog = new FirmwareVersionDialog(item);
				dialog.Closed += FirmwareVersionDialog_Closed;
				dialog.ShowFirmwareDialog();
			}
			else
			{
				MessageBox.Show(StringLibrary.FirmwareNotSupported, StringLibrary.UpdateFirmware);
			}
		}

		/// <summary>
		/// Completes the firmware update when the dialog is closed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void FirmwareVersionDialog_Closed(object sender, EventArgs e)
		{
			var dialog = (FirmwareVersionDialog)sender;
			if (dialog.DialogResult == true)
			{
				// A selected version takes precedence over a selected file; if both are empty
				// nothing starts.
				if (!string.IsNullOrEmpty(dialog.SelectedVersion))
				{
					ItemModel.BeginUpdateFirmwareVersion(dialog.SelectedVersion, false);
				}
				else if (dialog.SelectedFile != null)
				{
					ItemModel.BeginUpdateFirmwareImage(dialog.SelectedFile, false);
				}
			}
		}

		#endregion

		#region TextBox helpers

		/// <summary>
		/// Handles TextBox's TextChanged event, by monitoring the underlying data (PropertyModel)
		/// to determine if the entry is invalid.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
		private void TextBoxProperty_TextChanged(object sender, TextChangedEventArgs e)
		{
			var tb = sender as TextBox;
			// Only the first differing edit is recorded; later changes are ignored until the box
			// loses focus or is flushed.
			if (tb == null || _editingTextBox != null)
			{
				return;
			}

			var be = tb.GetBindingExpression(TextBox.TextProperty);
			if (be == null)
			{
				return;
			}

			// Binding through a NumericControl must be treated as a special case since it has its own conversion rules.
			var parentNumericControl = be.DataItem as NumericControl;
			var propertyModel = (parentNumericControl != null ? parentNumericControl.DataContext : be.DataItem) as SingleValuePropertyModel;
			// Text is compared to the model value, so typing that restores the original value does
			// not mark editing.
			if (propertyModel != null && (!tb.Text.Equals(propertyModel.Value)))
			{
				_editingTextBox = tb;
				// While a box is being edited the model is told not to rebuild the UI, which would
				// discard the typed text.
				ItemModel.BagNeedsUIChanges = BagNeedsUIChanges;
			}
		}

		/// <summary>
		/// Force TextBox content to update the data model stating the focus is no longer in TextBox.
		/// </summary>
		private void FlushEditingTextBox()
		{
			if (_editingTextBox != null)
			{
				var be = _editingTextBox.GetBindingExpression(TextBox.TextProperty);
				if (be != null)
				{
					// Pushes the text through the LostFocus binding now; validation errors then
					// arrive via Validation.Error.
					be.UpdateSource();
				}

				_editingTextBox = null;
				ItemModel.BagNeedsUIChanges = BagNeedsUIChanges;
			}
		}

		#endregion

		#region Invalid Control Support

		/// <summary>
		/// Property_s the binding validation error.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Controls.ValidationErrorEventArgs"/> instance containing the event data.</param>
		private void Property_BindingValidationError(object sender, ValidationErrorEventArgs e)
		{
			// Added and removed events arrive per control; a control with two errors is listed
			// twice and needs two removals.
			ProcessInvalidControl((FrameworkElement)e.OriginalSource, e.Action == ValidationErrorEventAction.Added);
		}

		/// <summary>
		/// Process invalid control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="isAdded">if set to <c>true</c> [is added].</param>
		private void ProcessInvalidControl(FrameworkElement control, bool isAdded)
		{
			if (isAdded)
			{
				_invalidControls.Add(control);
			}
			else
			{
				// List.Remove drops one occurrence only, matching one Added per error.
				_invalidControls.Remove(control);
			}

			ItemModel.BagNeedsUIChanges = BagNeedsUIChanges;
		}

		/// <summary>
		/// Reverts controls suggesting an invalid entry.
		/// </summary>
		/// <remarks>
		/// The data context of each invalid control is updated through IUpdatable.Update(); controls that
		/// are no longer part of the tree are dropped from the invalid list.
		/// </remarks>
		private void RevertInvalidControls()
		{
			// Use a copy of the list for enumeration purposes. Passing a control to
			// ProcessInvalidControl may remove it from original list.
			foreach (var ic in _invalidControls.ToArray())
			{
				// Controls whose context is not IUpdatable are left as they are.
				var revertible = ic.DataContext as IUpdatable;
				if (revertible != null)
				{
					revertible.Update();
				}

				// Controls detached from the tree after the update will not report their error
				// cleared, so they are dropped by hand.
				if (ic.Parent == null)
				{
					ProcessInvalidControl(ic, false);
				}
			}
		}

		#endregion

		#region Page States

		/// <summary>
		/// Gets a value indicating whether at least one property contains invalid content.
		/// </summary>
		/// <value><c>true</c> if [bag needs UI changes]; otherwise, <c>false</c>.</value>
		private bool BagNeedsUIChanges
		{
			get
			{
				// Don't allow refresh if a string property is currently in edit or the page is not valid.
				return _editingTextBox != null || IsPageInvalid;
			}
		}

		/// <summary>
		/// Is true if the page have at least one invalid control.
		/// </summary>
		private bool IsPageInvalid
		{
			get
			{
				return _invalidControls.Count > 0;
			}
		}

		#endregion

		#region Restrict TextBox input

		/// <summary>
		/// Restricts keyboard input to characters valid for a double.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
		private void Double_KeyDown(object sender, KeyEventArgs e)
		{
			ValidateKeyDown(sender, e, TextValidationType.Double);
		}

		/// <summary>
		/// Integers the key down.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
		private void Integer_KeyDown(object sender, KeyEventArgs e)
		{
			ValidateKeyDown(sender, e, TextValidationType.Integer);
		}

		/// <summary>
		/// Restricts keyboard input to characters valid for an unsigned integer.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
		private void UnsignedInteger_KeyDown(object sender, KeyEventArgs e)
		{
			ValidateKeyDown(sender, e, TextValidationType.UnsignedInteger);
		}

		/// <summary>
		/// Validates the key down.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
		/// <param name="validationMode">The validation mode.</param>
		private void ValidateKeyDown(object sender, KeyEventArgs e, TextValidationType validationMode)
		{
			var textBox = sender as TextBox;
			if (textBox == null)
			{
				textBox = e.OriginalSource as TextBox;
			}

			// Handling the key suppresses it, so disallowed characters never reach the text.
			e.Handled = !TextValidation.IsValidCharacter(textBox, e.Key, validationMode);
		}

		#endregion
	}
}
