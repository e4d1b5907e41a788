using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.Internal.Uixml.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Main page for hardware configuration.
    /// </summary>
    public partial class MainPage : UserControl
    {
        #region Constants
        private static readonly string _autoRefreshCookie = "autoRefreshPage";
        private static readonly TimeSpan RefreshInterval = new TimeSpan(0, 0, 0, 1); // one second.
        #endregion Constants

        #region Fields
        /// <summary>
        /// Auto refresh timer.
        /// </summary>
        private DispatcherTimer _refreshTimer;

        /// <summary>
        /// True if auto refresh is set.
        /// </summary>
        private bool _autoRefresh;

        /// <summary>
        /// Text box that is currently having the focus
        /// </summary>
        private TextBox _editingTextBox = null;

        /// <summary>
        /// A list of invalid controls in the page.
        /// </summary>
        private List<FrameworkElement> _invalidControls;
        #endregion Fields

        #region Properties
        /// <summary>
        /// The hardware model held in the page resources.
        /// </summary>
        private HardwareModel ResourceModel
        {
            get { return (HardwareModel)Resources["Model"]; }
        }

        /// <summary>
        /// The settings popup menu held in the page resources.
        /// </summary>
        private Popup PopupMenu
        {
            get { return (Popup)Resources["PopupMenu"]; }
        }
        #endregion Properties

        #region Construction
        /// <summary>
        /// Constructor for main page.
        /// </summary>
        public MainPage()
        {
            // For each public Property in the string library, add that string with a name prefix of HwCfg to
            // the App resource dictionary
            PropertyInfo[] stringProps = typeof(StringLibrary).GetProperties();
            Application app = Application.Current;
            foreach (PropertyInfo p in stringProps)
            {
                if (p.PropertyType == typeof(string))
                {
                    // The "HwCfg" prefix keeps these keys apart from other application resources.
                    // For example, a property named UpdateFirmware becomes the key
                    // "HwCfgUpdateFirmware".
                    string resName = "HwCfg" + p.Name;

                    // Stop once the resources have already been added
                    if (app.Resources.Contains(resName))
                    {
                        // Construction stops at the first string already in the application
                        // resources. This assumes every string was added in one pass by an earlier
                        // construction, so a single match means the rest are present too. Adding
                        // the same key twice to the resource dictionary would throw.
                        break;
                    }

                    // The properties are static, so no instance is passed. Only string-typed
                    // properties reach this point, so the cast holds.
                    string str = (string)p.GetValue(null, null);
                    app.Resources.Add(resName, str);
                }
            }

            // The strings are added before InitializeComponent so that markup referring to the
            // HwCfg keys can resolve them while the page is being built.
            InitializeComponent();

            InitializeAutoRefreshTimer();

            _invalidControls = new List<FrameworkElement>();

            Loaded += new RoutedEventHandler(MainPage_Loaded);
            Unloaded += new RoutedEventHandler(MainPage_Unloaded);

            // Completion handlers are attached to items only when the model reports a new set of
            // items, not here. This subscription must exist before the model first fills its
            // items.
            ResourceModel.AllItemsChanged += new EventHandler(ResourceModel_AllItemsChanged);
        }

        /// <summary>
        /// This function is used to initialize the auto refresh timer in this class.
        /// It defines the refresh interval as well as a custom method to handle the timer
        /// tick event.
        /// </summary>
        private void InitializeAutoRefreshTimer()
        {
            _refreshTimer = new DispatcherTimer
            {
                Interval = RefreshInterval
            };

            // Each tick reverts silently, so auto refresh reloads values once per second without
            // user prompts.
            _refreshTimer.Tick += (sender, e) =>
                { RefreshCurrentItem(RevertMode.Silent); };
        }

        /// <summary>
        /// Refreshes the current selected item. This can also be called via the auto-refresh timer which is defined on the init function.
        /// </summary>
        /// <param name="mode">Revert mode.</param>
        private FoundItem RefreshCurrentItem(RevertMode mode)
        {
            // CurrentItem is preferred, and the tree selection is used only when there is none.
            // The item is returned even when it could not be read, so the caller can still act on
            // it.
            FoundItem item = ResourceModel.CurrentItem;
            if (item == null)
            {
                item = ItemsTree.SelectedItem as FoundItem;
            }

            if (item != null && ResourceModel.CanRead)
            {
                item.Revert(mode);
            }
            else if (ResourceModel.ShouldShowWarningMessage && !ResourceModel.CanRead)
            {
                ResourceModel.ShowWarningMessage();
            }

            return item;
        }

        /// <summary>
        /// Each call subscribes every item in AllItems again. An item that stays in the list across
        /// two notifications gets each handler twice, and its completion banner is then built
        /// twice.
        /// </summary>
        private void ResourceModel_AllItemsChanged(object sender, EventArgs e)
        {
            foreach (FoundItem item in ResourceModel.AllItems)
            {
                item.DeviceResetCompleted += new EventHandler<CommandCompletedEventArgs>(Item_DeviceResetCompleted);
                item.SelfTestCompleted += new EventHandler<CommandCompletedEventArgs>(Item_SelfTestCompleted);
                item.SelfCalibrateCompleted += new EventHandler<CommandCompletedEventArgs>(Item_SelfCalibrateCompleted);
                item.FirmwareUpdateCompleted += new EventHandler<CommandCompletedEventArgs>(Item_FirmwareUpdateCompleted);
                item.EraseFirmwareCompleted += new EventHandler<CommandCompletedEventArgs>(Item_EraseFirmwareCompleted);
            }
        }
        #endregion Construction

        #region Click Handlers
        /// <summary>
        /// Click handler for Save button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            FlushEditingTextBox();
            // Any pending text edit is pushed to its source first, so the save includes what is
            // still in the focused box.
            ResourceModel.CurrentItem.Save();
        }

        /// <summary>
        /// Text changed handler for SearchBox.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If the search query is empty, display all the items.
            if (string.IsNullOrWhiteSpace(SearchBox.Text))
            {
                ResourceModel.ResetVisibleItems();
                return;
            }

            string searchQuery = SearchBox.Text;
            ResourceModel.Search(searchQuery);

            ResourceModel.ExpandAll();
        }

        /// <summary>
        /// GotFocus event handler for SearchBox.
        /// Hides the Search text when the SearchBox has the focus.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void SearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SearchTextBlock.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// LostFocus event handler for SearchBox
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SearchBox.Text))
            {
                SearchTextBlock.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Click handler for Refresh&Revert button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void RefreshRevert_Click(object sender, RoutedEventArgs e)
        {
            // Need to flush any intermediate text box values and restore
            // any invalid controls to their original values in order for
            // Revert to do what the user is expecting
            FlushEditingTextBox();
            // Invalid controls are restored before the refresh. Otherwise their bad text would
            // stay on screen over the reloaded values.
            RevertInvalidControls();

            FoundItem item = RefreshCurrentItem(RevertMode.User);
            if (item != null)
            {
                // A manual refresh hides the status banner of the previous operation.
                item.ShouldShowOperationStatus = false;
            }
        }

        /// <summary>
        /// Show save & revert dialog based on command definition.
        /// </summary>
        /// <param name="commandDefinition">Command definition.</param>
        private void ShowSaveRevertDialog(CommandDefinition commandDefinition)
        {
            string title = StringLibrary.UnsavedChanges;
            // The title follows the command that was blocked. Unrecognised commands keep the
            // generic unsaved-changes title.
            if (commandDefinition.CommandIDMatches(ItemXmlConstants.UpdateFirmwareCommandID))
            {
                title = StringLibrary.UpdateFirmware;
            }
            else if (commandDefinition.CommandIDMatches(ItemXmlConstants.EraseFirmwareCommandID))
            {
                title = StringLibrary.EraseFirmware;
            }
            else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticSelfCalCommandID))
            {
                title = StringLibrary.SelfCalibrate;
            }
            else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticSelfTestCommandID))
            {
                title = StringLibrary.SelfTestButtonText;
            }
            else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticResetCommandID))
            {
                title = StringLibrary.ResetButtonText;
            }

            ShowSaveRevertDialog(title);
        }

        /// <summary>
        /// Show save & revert dialog.
        /// </summary>
        /// <param name="title">Dialog title</param>
        private void ShowSaveRevertDialog(string title)
        {
            MessageBoxDialog dlg = new MessageBoxDialog()
            {
                Title = title,
                MainText = StringLibrary.SaveRevertNeeded
            };

            dlg.Show();
        }

        /// <summary>
        /// Display the firmware dialog.
        /// </summary>
        /// <param name="item">The item being manipulated.</param>
        private void ShowFirmwareDialog(FoundItem item)
        {
            // If the firmware is not supported, display the not supported message
            if (!item.SupportsFirmwareUpdate)
            {
                // Show message
                MessageBoxDialog dlg = new MessageBoxDialog()
                {
                    Title = StringLibrary.UpdateFirmware,
                    MainText = StringLibrary.FirmwareNotSupported
                };

                dlg.Show();

                return;
            }

            FirmwareVersionDialog dialog = new FirmwareVersionDialog(item);
            dialog.Closed += new EventHandler(FirmwareVersionDialog_Closed);
            dialog.ShowFirmwareDialog();
        }

        /// <summary>
        /// Firmware Version picker closed.
        /// </summary>
        /// <param name="sender">Dialog.</param>
        /// <param name="e">Event data.</param>
        private void FirmwareVersionDialog_Closed(object sender, EventArgs e)
        {
            FirmwareVersionDialog dlg = (FirmwareVersionDialog)sender;

            // Act on the result. If OK, try to update the firmware
            if (dlg.DialogResult == true)
            {
                // If the user selected a firmware version from the dropdown,
                // then update the firmware to that version
                if (!string.IsNullOrEmpty(dlg.SelectedVersion))
                {
                    dlg.Item.StartFirmwareVersionUpdate(dlg.SelectedVersion, false);
                }
                else if (dlg.SelectedFile != null)
                {
                    // The user browsed for the firmware file; update the firmware
                    // to that version
                    dlg.Item.StartFirmwareImageUpdate(dlg.SelectedFile, false);
                }
            }
        }

        /// <summary>
        /// Confirm then start the firmware erase.
        /// </summary>
        /// <param name="item">The item being manipulated.</param>
        private void ConfirmAndStartEraseFirmware(FoundItem item)
        {
            MessageBoxDialog dlg = new MessageBoxDialog()
            {
                Title = StringLibrary.EraseFirmware,
                MainText = StringLibrary.FirmwareEraseConfirmation,
                OKButtonText = StringLibrary.YesButtonText,
                CancelButtonText = StringLibrary.NoButtonText,
                Tag = item
            };

            dlg.Closed += new EventHandler(EraseFirmwareConfirmationDialog_Closed);
            dlg.Show();
        }

        /// <summary>
        /// Close Event handler for the firmware erase confirmation dialog.
        /// </summary>
        /// <param name="sender">The dialog.</param>
        /// <param name="e">Event data.</param>
        private void EraseFirmwareConfirmationDialog_Closed(object sender, EventArgs e)
        {
            MessageBoxDialog dlg = (MessageBoxDialog)sender;
            // The item travels with the dialog through Tag because the Closed handler gets only
            // the dialog as sender.
            FoundItem item = (FoundItem)dlg.Tag;

            // Act on the result- start a firmware erase.
            if (dlg.DialogResult == true)
            {
                item.StartFirmwareErase();
            }
        }

        /// <summary>
        /// Handler for delete button.
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e">event data.</param>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            ResourceModel.CurrentItem.StartDelete();
        }

        /// <summary>
        /// Click handler for Command.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Command_Click(object sender, RoutedEventArgs e)
        {
            // The command arrives through the Tag of the clicked button. Clicks from a button
            // without a CommandModel tag are ignored.
            CommandModel command = (((Button)e.OriginalSource).Tag) as CommandModel;
            if (command != null)
            {
                CommandDefinition commandDefinition = command.CommandDefinition;

                FoundItem item = ResourceModel.CurrentItem;
                // A command that requires a save is refused while the item has unsaved edits. The
                // dialog only asks the user to save or revert; the command is not started.
                if (item.IsDirty && commandDefinition.RequiresSave())
                {
                    ShowSaveRevertDialog(commandDefinition);
                    return;
                }

                if (commandDefinition.CommandIDMatches(ItemXmlConstants.UpdateFirmwareCommandID))
                {
                    ShowFirmwareDialog(item);
                }
                else if (commandDefinition.CommandIDMatches(ItemXmlConstants.EraseFirmwareCommandID))
                {
                    ConfirmAndStartEraseFirmware(item);
                }
                else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticResetCommandID))
                {
                    item.StartDiagnosticReset();
                }
                else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticSelfTestCommandID))
                {
                    item.StartDiagnosticSelfTest();
                }
                else if (commandDefinition.CommandIDMatches(ItemXmlConstants.DiagnosticSelfCalCommandID))
                {
                    item.StartDiagnosticSelfCalibrate();
                }
                else
                {
                    item.RunCommand(commandDefinition);
                }
            }
        }

        /// <summary>
        /// Device reset completed handler.
        /// Handles the completion of the DeviceReset command.
        /// </summary>
        /// <param name="sender">The FoundItem.</param>
        /// <param name="e">Command completed event data.</param>
        private void Item_DeviceResetCompleted(object sender, CommandCompletedEventArgs e)
        {
            ShowOpCompleteDialog((FoundItem)sender,
                                StringLibrary.ResetButtonText,
                                StringLibrary.DiagnosticResetSuccess,
                                StringLibrary.DiagnosticResetFailed,
                                e);
        }

        /// <summary>
        /// Self Test completed handler.
        /// Handles the completion of the SelfTest command.
        /// </summary>
        /// <param name="sender">The FoundItem.</param>
        /// <param name="e">Command completed event data.</param>
        private void Item_SelfTestCompleted(object sender, CommandCompletedEventArgs e)
        {
            ShowOpCompleteDialog((FoundItem)sender,
                                StringLibrary.SelfTestButtonText,
                                StringLibrary.DiagnosticSelfTestSuccess,
                                StringLibrary.DiagnosticSelfTestFailed,
                                e);
        }

        /// <summary>
        /// Self calibrate completed handler.
        /// Handles the completion of the SelfCalibrate command.
        /// </summary>
        /// <param name="sender">The FoundItem.</param>
        /// <param name="e">Command completed event data.</param>
        private void Item_SelfCalibrateCompleted(object sender, CommandCompletedEventArgs e)
        {
            ShowOpCompleteDialog((FoundItem)sender,
                                StringLibrary.SelfCalibrate,
                                StringLibrary.DiagnosticSelfCalibrationSuccess,
                                StringLibrary.DiagnosticSelfCalibrationFailed,
                                e);
        }

        /// <summary>
        /// Firmware update completed handler.
        /// Handles the completion of the FirmwareUpdate command.
        /// </summary>
        /// <param name="sender">The FoundItem.</param>
        /// <param name="e">Command completed event data.</param>
        private void Item_FirmwareUpdateCompleted(object sender, CommandCompletedEventArgs e)
        {
            ShowOpCompleteDialog((FoundItem)sender,
                                StringLibrary.UpdateFirmware,
                                StringLibrary.FirmwareUpdateSuccess,
                                StringLibrary.FirmwareUpdateFailed,
                                e);
        }

        /// <summary>
        /// Erase firmware completed handler.
        /// Handles the completion of the EraseFirmware command.
        /// </summary>
        /// <param name="sender">The FoundItem.</param>
        /// <param name="e">Command completed event data.</param>
        private void Item_EraseFirmwareCompleted(object sender, CommandCompletedEventArgs e)
        {
            ShowOpCompleteDialog((FoundItem)sender,
                                StringLibrary.EraseFirmware,
                                StringLibrary.FirmwareEraseSuccess,
                                StringLibrary.FirmwareEraseFailed,
                                e);
        }

        /// <summary>
        /// Shows the operation complete message in the UI for a single user-triggered command.
        /// </summary>
        /// <param name="item">The item being manipulated.</param>
        /// <param name="operation">The operation beinng attempted.</param>
        /// <param name="successMsg">The message for operation success.</param>
        /// <param name="errorMsg">The message for operation error.</param>
        /// <param name="e">The operation result.</param>
        private void ShowOpCompleteDialog(FoundItem item,
                                        string operation,
                                        string successMsg,
                                        string errorMsg,
                                        CommandCompletedEventArgs e)
        {
            // If there is a special result, this will be set and replace successMsg
            string resultString = null;

            // If there is some detailed operation error, construct it and append onto resultString
            string errorString = null;

            // The error code is cast to mxSysErrorCode so it can be matched against the named
            // cases. Any value without a case falls to the default branch.
            switch ((mxSysErrorCode)e.ErrorCode)
            {
                case mxSysErrorCode.mxSysNoError:
                // mxSysWarpInfo is handled the same as success. The only difference between
                // outcomes here comes from the firmware status carried in UserData.
                case mxSysErrorCode.mxSysWarpInfo:
                    // Operation completed, so see if there was any result to the operation
                    if (e.UserData as FirmwareUpdateStatus?
                        == FirmwareUpdateStatus.RestartRequired)
                    {
                        // The update was accepted; the device needs a restart.
                        item.OperationStatusImage = "Images/Warning.png";
                        resultString = StringLibrary.RestartRequired;
                    }
                    else if (e.UserData as FirmwareUpdateStatus?
                        == FirmwareUpdateStatus.PendingUserAction
                        && !string.IsNullOrEmpty(e.DetailedResults))
                    {
                        item.OperationStatusImage = "Images/Warning.png";
                        resultString = StringLibrary.PendingUserAction;
                    }
                    else if (e.UserData as FirmwareUpdateStatus?
                        == FirmwareUpdateStatus.CorruptImage)
                    {
                        item.OperationStatusImage = "Images/Fail.png";
                        resultString = StringLibrary.FirmwareCorruptCannotRun;
                    }
                    else if (e.UserData as FirmwareUpdateStatus?
                        == FirmwareUpdateStatus.FirmwareVersionAlreadyPresent)
                    {
                        item.OperationStatusImage = "Images/Fail.png";
                        // An already-present firmware version is shown with the failure text and
                        // image even though the error code reported success.
                        resultString = errorMsg;
                    }

                    // Pass is the fallback: it applies whenever no firmware status above set a
                    // result string.
                    if (string.IsNullOrEmpty(resultString))
                    {
                        // Display pass for all other situations
                        item.OperationStatusImage = "Images/Pass.png";
                        resultString = successMsg;
                    }

                    break;
                case mxSysErrorCode.mxSysError:
                    // The operation timed out
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    errorString = StringLibrary.OperationTimeout;
                    break;
                case mxSysErrorCode.mxSysConnectionLost:
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    break;
                case mxSysErrorCode.mxSysAccessDenied:
                    item.OperationStatusImage = "Images/Fail.png";
                    // Access denied always shows the firmware-unauthorized text, whatever
                    // operation produced it.
                    resultString = StringLibrary.FirmwareUpdateUnauthorizedError;
                    break;
                case mxSysErrorCode.mxSysBadFirmwareImage:
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    errorString = StringLibrary.BadFirmwareImage;
                    break;
                case mxSysErrorCode.mxSysBadFirmwareVersion:
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    errorString = StringLibrary.BadFirmwareVersion;
                    break;
                case mxSysErrorCode.mxSysBadFirmwareResource:
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    errorString = StringLibrary.FirmwareExpertVersion;
                    break;
                case mxSysErrorCode.mxSysWrongFirmware:
                    item.OperationStatusImage = "Images/Fail.png";
                    resultString = errorMsg;
                    errorString = StringLibrary.WrongFirmwareItem;
                    break;
                default:
                    item.OperationStatusImage = "Images/Fail.png";
                    // Operation failed
                    resultString = errorMsg;

                    // The hex error code is shown only when there are no detailed results.
                    // Detailed results are appended below in every case, so they replace the code
                    // rather than being added to it.
                    if (string.IsNullOrEmpty(e.DetailedResults))
                    {
                        // No detailed error message- use the default
                        errorString = string.Format(StringLibrary.ErrorCodeFmt, e.ErrorCode.ToString("X"));
                    }

                    break;
            }

            // The banner text is built as the result line, then the error line, then the detailed
            // results, each separated by a newline. Empty parts are left out.
            if (!string.IsNullOrEmpty(errorString))
            {
                resultString = resultString + "\n" + errorString;
            }

            // If there's a detailed result, add that as well
            if (!string.IsNullOrEmpty(e.DetailedResults))
            {
                resultString = resultString + "\n" + e.DetailedResults;
            }

            // The status text is set before the banner is made visible, so it never shows with the
            // previous operation's text.
            item.OperationStatus = resultString;
            item.ShouldShowOperationStatus = true;
        }

        #endregion Click Handlers

        #region Event Handlers
        /// <summary>
        /// Mouse left handler for the item grid.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void DataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null && grid.SelectedItem != null)
            {
                // Send the mouse up event to the datagrid row
                // E.g.: Clicking the toggle between a configuration name and it's value
                ((FoundItem)grid.SelectedItem).IsSelected = true;
            }
        }

        /// <summary>
        /// Main page Loaded event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            ReadAutoRefreshFromCookie();
            ResourceModel.AddAuthenticatorListener();
            ResourceModel.UpdatePermissions();
        }

        /// <summary>
        /// Main page unloaded event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void MainPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // The timer is stopped on unload so ticks do not refresh items after the page has left
            // the tree.
            _refreshTimer.Stop();
            ResourceModel.RemoveAuthenticatorListener();
        }

        /// <summary>
        /// The event handler for TextBox.TextChanged to check the change
        /// source is from UI.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void TextBoxSource_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the first text change after focus records the editing box. Later changes while
            // it is still set do nothing here.
            if (_editingTextBox == null)
            {
                _editingTextBox = sender as TextBox;
                // The flag is recomputed whenever the editing box or the invalid list changes, so
                // the item knows the page holds values not yet written to the source.
                ResourceModel.CurrentItem.BagNeedsUIChanges = BagNeedsUIChanges;
            }
        }

        /// <summary>
        /// Property GotFocus event handler. This handler is used
        /// to gather all focus events for TextBoxes in the Properties details
        /// pane and handle checking the changed source against UI.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Properties_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = e.OriginalSource as TextBox;
            if (box != null && box.IsEnabled && !box.IsReadOnly)
            {
                // The handler is attached on focus and removed on lost focus. This limits edit
                // tracking to the box the user is typing in and ignores text set by bindings.
                box.TextChanged += TextBoxSource_TextChanged;
            }
        }

        /// <summary>
        /// Property LostFocus event handler. This handler is used
        /// to reset what TextBox is currently being edited.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Properties_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = e.OriginalSource as TextBox;
            if (box != null && box.IsEnabled && !box.IsReadOnly)
            {
                box.TextChanged -= TextBoxSource_TextChanged;
                // Lost focus is where the pending edit is treated as committed, so the editing box
                // is cleared here.
                if (_editingTextBox != null)
                {
                    _editingTextBox = null;
                    ResourceModel.CurrentItem.BagNeedsUIChanges = BagNeedsUIChanges;
                }
            }
        }
        #endregion Event Handlers

        #region Validation
        /// <summary>
        /// Reverts all pending text box changes and validation
        /// errors that have yet to be committed to the source, prior
        /// to performing a refresh&revert command in the ItemHeader.
        /// </summary>
        private void FlushEditingTextBox()
        {
            // If any textbox change is pending, update source
            if (_editingTextBox != null)
            {
                // If we're invalid, but the change hasn't bubbled to the source,
                // then trick the binding by updating the source with its current text.
                BindingExpression bindingExpression =
                    _editingTextBox.GetBindingExpression(TextBox.TextProperty);
                // UpdateSource pushes the current text even when it failed validation. That makes
                // the binding raise its errors now rather than keep a stale value.
                if (bindingExpression != null)
                {
                    bindingExpression.UpdateSource();
                }

                // The editing box is cleared after the push so that BagNeedsUIChanges depends only
                // on the invalid controls.
                _editingTextBox = null;
                ResourceModel.CurrentItem.BagNeedsUIChanges = BagNeedsUIChanges;
            }
        }

        /// <summary>
        /// This handler gets fired when one of the UI controls in the pane fails
        /// user input validation.  To stay consistent with the rest of MAX,
        /// we need to ensure that control values are committed to the Refresh/Revert
        /// source as the UI fails user input validation.  The refresh/revert source
        /// will retain old control values until user input validation succeeds against
        /// the UI controls.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Property_BindingValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Added puts the control into the invalid list and Removed takes it out. The page
            // counts as invalid while any entry remains.
            ProcessInvalidControl((FrameworkElement)e.OriginalSource, e.Action == ValidationErrorEventAction.Added);
        }

        /// <summary>
        /// Handles invalid control association.  Internally maintains a list of
        /// errored out controls and serializes the invalid objects to port to the UI.
        /// </summary>
        /// <param name="control">Control that generates event.</param>
        /// <param name="isAdded">Flag pushes or pulls control from list of errors.</param>
        private void ProcessInvalidControl(FrameworkElement control, bool isAdded)
        {
            // Sync local list of invalid controls with this control
            if (isAdded)
            {
                // A control reported invalid twice is added twice, and one removal takes out only
                // one entry.
                _invalidControls.Add(control);
            }
            else
            {
                _invalidControls.Remove(control);
            }

            // Express the invalid control list state to the UI
            ResourceModel.CurrentItem.BagNeedsUIChanges = BagNeedsUIChanges;
        }

        /// <summary>
        /// Reverts all controls out of error.
        /// </summary>
        private void RevertInvalidControls()
        {
            // The list is copied to an array because ProcessInvalidControl may remove entries
            // during the loop.
            foreach (FrameworkElement control in _invalidControls.ToArray())
            {
                IUpdatable dataContainer = control.DataContext as IUpdatable;
                if (dataContainer != null)
                {
                    // Update reloads the control's data context from its source, which resets the
                    // value that failed validation.
                    dataContainer.Update();
                }

                // Dissociate the control from the Refresh/Revert infrastructure (if it is turned into a leaf control)
                if (control.Parent == null)
                {
                    ProcessInvalidControl(control, false);
                }
            }
        }

        /// <summary>
        /// Indicates the datacontext has non serialized UI changes.
        /// </summary>
        private bool BagNeedsUIChanges
        {
            // Any pending edit, or any invalid control, marks the item as holding unsaved UI
            // changes.
            get { return _editingTextBox != null || IsPageInvalid; }
        }

        /// <summary>
        /// Indicates whether pane needs a refresh.
        /// </summary>
        private bool IsPageInvalid
        {
            get { return _invalidControls.Count > 0; }
        }
        #endregion Validation

        #region AutoRefresh
        /// <summary>
        /// Indicates if the page has altered its auto refresh state.
        /// This handles the timer start and stopping internally.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void AutoRefreshChanged(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox).IsChecked == true)
            {
                StartAutoRefresh();
            }
            else
            {
                StopAutoRefresh();
            }
        }

        /// <summary>
        /// Starts the auto refreshing on this pane.
        /// Also, stores the state in cookies for remembrance
        /// </summary>
        private void StartAutoRefresh()
        {
            _autoRefresh = true;
            // The cookie is written with an expiry of DateTime.MaxValue in RFC1123 form ("Fri, 31
            // Dec 9999 23:59:59 GMT"), so the setting lasts across browser sessions.
            HtmlPage.Document.SetProperty("cookie", string.Format("{0}=true;expires={1:R}", _autoRefreshCookie, DateTime.MaxValue));
            _refreshTimer.Start();
        }

        /// <summary>
        /// Stops the auto refreshing on this pane.
        /// </summary>
        private void StopAutoRefresh()
        {
            _autoRefresh = false;
            HtmlPage.Document.SetProperty("cookie", string.Format("{0}=false;expires={1:R}", _autoRefreshCookie, DateTime.MaxValue));
            _refreshTimer.Stop();
        }
        #endregion AutoRefresh

        #region Menu
        /// <summary>
        /// Opens or Closes the Settings menu.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {
            OpenMenu();
        }

        /// <summary>
        /// Dismisses the Settings menu on Click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void PopupCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CloseMenu();
        }

        /// <summary>
        /// Intercepts the mouse click events on the Settings menu.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Menu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //This intercepts the mouse click events on the popup menu bottom of the canvas.
            e.Handled = true;
        }

        private void PlacePopupMenu()
        {
            Popup popupMenu = PopupMenu;
            Canvas popupCanvas = popupMenu.FindName("TransparentCanvas") as Canvas;
            Border popupContent = popupMenu.FindName("Menu") as Border;

            // The popup covers the whole plug-in area, so the transparent canvas catches clicks
            // outside the menu and closes it.
            popupMenu.Height = Application.Current.Host.Content.ActualHeight;
            popupMenu.Width = Application.Current.Host.Content.ActualWidth;
            popupCanvas.Height = popupMenu.ActualHeight;
            popupCanvas.Width = popupMenu.ActualWidth;

            Point menuButtonLoc = MenuButton.TransformToVisual(Application.Current.RootVisual).Transform(new Point());
            // The menu's right edge lines up with the menu button's right edge, just below the
            // button. This relies on DesiredSize from a layout pass that has already run.
            Canvas.SetLeft(popupContent, menuButtonLoc.X + MenuButton.ActualWidth - popupContent.DesiredSize.Width);
            Canvas.SetTop(popupContent, menuButtonLoc.Y + MenuButton.ActualHeight);
        }

        /// <summary>
        /// Handler for any size changes of the MainGrid to resize the popup menu.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Data.</param>
        private void MainLayout_SizeChanged(object sender, EventArgs e)
        {
            // The menu is repositioned only while it is open, because a closed popup has no
            // current layout to follow.
            if (PopupMenu.IsOpen)
            {
                PlacePopupMenu();
            }
        }

        /// <summary>
        /// Reads the state of the AutoRefresh Timer from the cookie on the page.
        /// The cookie remembers the last state of auto refresh for the page and writes
        /// the prior state back to the page.
        /// </summary>
        private void ReadAutoRefreshFromCookie()
        {
            // Cookies come as "name=value" pairs separated by ";", with spaces after the
            // separators, so each name is trimmed before it is compared.
            string[] cookies = HtmlPage.Document.Cookies.Split(';');
            foreach (string cookie in cookies)
            {
                string[] name = cookie.Split('=');
                if (name[0].Trim() == _autoRefreshCookie)
                {
                    // Auto refresh turns on only for exactly "true". A missing value, any other
                    // value, or a value containing "=" turns it off, and that state is written
                    // back to the cookie.
                    if (name.Length == 2 && name[1].Trim() == "true")
                    {
                        StartAutoRefresh();
                    }
                    else
                    {
                        StopAutoRefresh();
                    }

                    return; // we found our cookie, we're done.
                }
            }
            // With no cookie, auto refresh starts off and a "false" cookie is stored.
            StopAutoRefresh();
        }

        /// <summary>
        /// Sets the state of the AutoRefresh toggle.
        /// Display the cached state of the autorefresh timer based on cookies.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void AutoRefresh_Loaded(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                // The checkbox receives focus so that Menu_LostFocus fires, and the menu closes,
                // when the user clicks elsewhere.
                checkBox.Focus();
                // The checkbox shows the state read from the cookie. Setting IsChecked can raise
                // AutoRefreshChanged, which applies the same state again.
                checkBox.IsChecked = _autoRefresh;
            }
        }

        /// <summary>
        /// Dismisses the Settings menu on lost focus.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void Menu_LostFocus(object sender, RoutedEventArgs e)
        {
            CloseMenu();
        }

        private void OpenMenu()
        {
            PopupMenu.IsOpen = true;

            // Place the popup menu later after the UI updated
            PopupMenu.UpdateLayout();
            PlacePopupMenu();
        }

        private void CloseMenu()
        {
            // The toggle button is cleared along with the popup, so the button never shows as
            // pressed while the menu is closed.
            MenuButton.IsChecked = false;
            PopupMenu.IsOpen = false;
        }

        #endregion Menu

        /// <summary>
        /// This closes the banner.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void BannerClose_Click(object sender, RoutedEventArgs e)
        {
            // set the ShouldShowOperationStatus to false to collapse the banner from 
            // configuration page.
            ResourceModel.CurrentItem.ShouldShowOperationStatus = false;
        }
    }
}
