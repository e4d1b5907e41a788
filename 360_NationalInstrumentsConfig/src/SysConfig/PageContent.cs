#region File Description
//
// PageContent.cs
//
// PageContent is the code corresponding with PageContent.xaml. 
//
#endregion

using System;
using System.Threading;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.SysConfig.Models;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.SysConfig
{
    /// <summary>Page that displays and edits the system settings of a target.</summary>
    public partial class PageContent : UserControl
    {
        /// <summary>
        /// Controls that currently report a binding validation error. ProcessInvalidControl adds
        /// and removes them, and any entry makes IsPageInvalid true. A control that reports an
        /// error twice is added twice, and each List.Remove call takes out only one entry.
        /// </summary>
        private List<FrameworkElement> _invalidControls;
        /// <summary>
        /// The text box whose text changed since it gained focus and whose value may not yet have
        /// reached the model. While it is non-null, IsPageDirty is true. LostFocus or
        /// FlushEditingTextBox clears it.
        /// </summary>
        private TextBox _editingTextBox;

        /// <summary>Initializes a new instance of the PageContent class.</summary>
        public PageContent()
        {
            // The list is created before InitializeComponent because loading the markup can
            // already raise binding validation errors, and ProcessInvalidControl adds those to
            // this list.
            _invalidControls = new List<FrameworkElement>();
            InitializeComponent();
        }

        /// <summary>Provides access to the Model.</summary>
        public SystemSettingsModel Model
        {
            // The model is a resource declared in the markup under the key "Model". The as cast
            // yields null if that resource holds another type, and every member below that reads
            // Model would then throw NullReferenceException.
            get { return this.Resources["Model"] as SystemSettingsModel; }
        }

        /// <summary>Gets or sets the system state string; exposed to script.</summary>
        [ComVisible(true)]
        public string SystemStateString
        {
            // Script in the hosting page reads and writes the state string through this
            // pass-through to the model.
            get { return Model.SystemStateString; }
            set { Model.SystemStateString = value; }
        }
        
        /// <summary>This method Will be called directly from javascript</summary>
        [ComVisible(true)]
        public void SetInitialSystemPropertyBagString(string value)
        {
            // Hands the property bag text from script to the model, which turns it into the
            // initially displayed settings.
            Model.SetInitialDisplayedSystemBag(value);
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_IsConnectedChanged(object sender, EventArgs e)
        {
            // A connection change affects whether writes are possible, so the model's write state
            // is recomputed before the UI is adjusted.
            Model.UpdateCanWrite();

            // set scrollviewer background
            bool targetIsSelected = ExternalHostApp.Current.SysApiFramework.IsTargetConnected;
            // A connected target gets the normal window color and a disconnected one the control
            // color. LoadContent applies the same choice when the page first loads.
            OuterScrollBar.Background = new SolidColorBrush(targetIsSelected ?
                     SystemColors.WindowColor : SystemColors.ControlColor);

            if (!targetIsSelected)
            {
                // Passing null clears any warning left by an earlier operation once no target is
                // connected.
                ExternalHostApp.Current.DisplayWarningMessage(null);
            }

            // Runs last so that the message reflects the write state recomputed above.
            this.UpdateGeneralSettingsMessage();
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_IsSysWebServerRunningChanged(object sender, EventArgs e)
        {
            // Whether the web server runs is part of the lock check in
            // UpdateGeneralSettingsMessage, so both the write state and the message are refreshed.
            this.Model.UpdateCanWrite();
            this.UpdateGeneralSettingsMessage();
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_IsSysWebServerKnownChanged(object sender, EventArgs e)
        {
            // This change calls UpdateCanRead, which shows or hides the data areas, rather than
            // Model.UpdateCanWrite.
            this.UpdateCanRead();
            this.UpdateGeneralSettingsMessage();
        }

        //-----------------------------------------------------------------------------

        [ComVisible(true)]
        public bool IsLocked
        {
            // Exposed to script; both reads and writes go straight to the framework's lock flag.
            get { return ExternalHostApp.Current.SysApiFramework.IsLocked; }
            set 
            { 
                // The flag is stored first so that UpdateCanWrite and the message see the new
                // state. Locked with no password, and the web server not running, yields
                // LockedMessage.
                ExternalHostApp.Current.SysApiFramework.IsLocked = value;
                this.Model.UpdateCanWrite();
                this.UpdateGeneralSettingsMessage();
            }
        }

        //-----------------------------------------------------------------------------

        [ComVisible(true)]
        public string LockPassword
        {
            get { return ExternalHostApp.Current.SysApiFramework.LockPassword; }
            set 
            {
                // Same order as IsLocked: store, then recompute the write state and the message. A
                // null or empty password counts as no password in UpdateGeneralSettingsMessage.
                ExternalHostApp.Current.SysApiFramework.LockPassword = value;
                this.Model.UpdateCanWrite();
                this.UpdateGeneralSettingsMessage();
            }
        }


        //-----------------------------------------------------------------------------

        [ComVisible(true)]
        public bool SupportsSystemMonitor
        {
            // SetMaxSpecificSettings reads this flag to decide whether the System Monitor group is
            // visible.
            get { return Model.SupportsSystemMonitor; }
            set { Model.SupportsSystemMonitor = value; }
        }

        //-----------------------------------------------------------------------------

        [ComVisible(true)]
        public string UserDefinedCaption1
        {
            // UserDefinedCaption1 maps to UserData1Caption and UserDefinedCaption2 to
            // UserData2Caption on the model.
            get { return Model.UserData1Caption; }
            set { Model.UserData1Caption = value; }
        }

        //-----------------------------------------------------------------------------

        [ComVisible(true)]
        public string UserDefinedCaption2
        {
            get { return Model.UserData2Caption; }
            set { Model.UserData2Caption = value; }
        }

        #region Public Methods

        /// <summary>Starts an asynchronous save operation.</summary>
        public void BeginSave()
        {
            // With no known web server there is nothing to save to. The host is told at once that
            // apply finished with S_FALSE and an empty message, and no operation starts.
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                ExternalHostApp.Current.NotifyApplyComplete((int)mxSysErrorCode.S_FALSE, string.Empty);
                return;
            }

            // Before saving flush any state in edit mode.
            FlushEditingTextBox();

            // The flush above must come first, because pushing the pending text can raise a
            // validation error that makes the page invalid. An invalid page is reported to the
            // host as a validation failure and is not saved.
            if (IsPageInvalid)
            {
                ExternalHostApp.Current.NotifyApplyComplete((int)mxSysErrorCode.E_SYSAPI_VALIDATION_VALUE, StringLibrary.InvalidSettingsMessage);
                return;
            }

            // The result arrives through the state's AllWorkersComplete event.
            // SaveOperation_AllWorkersComplete turns it into a message and a host notification.
            OperationState state = new OperationState();
            state.AllWorkersComplete += this.SaveOperation_AllWorkersComplete;

            // Both buttons stay disabled until the completion handler calls
            // UpdateSaveRevertButtons. An operation that never completes leaves them disabled.
            SaveButton.IsEnabled = false;
            RevertButton.IsEnabled = false;
            Model.Save(state);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Starts an asynchronous refresh of the settings.
        /// </summary>
        public void BeginRefresh()
        {
            // Passing false means the model is not forced to discard edits, and a missing read
            // permission returns without telling the host.
            BeginRefreshRevertHelper(false);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Starts an asynchronous revert of any changes since the last save.
        /// </summary>
        public void BeginRevert()
        {
            // Passing true forces the revert. It also makes a missing read permission answer the
            // host through NotifyRevertComplete.
            BeginRefreshRevertHelper(true);
        }

        //-----------------------------------------------------------------------------

        /// <summary>Starts a refresh or, when forced, a revert of the settings.</summary>
        private void BeginRefreshRevertHelper(bool force)
        {
            // HasReadPermissions is nullable, so != true stops both when permission is denied
            // (false) and when it has not been checked yet (null). Only the forced case reports
            // completion to the host; a plain refresh returns silently.
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions != true)
            {
                if (force)
                {
                    ExternalHostApp.Current.NotifyRevertComplete((int)mxSysErrorCode.S_FALSE, string.Empty);
                }
                return;
            }

            // Before reverting flush any state in edit mode.
            FlushEditingTextBox();

            // revert any dirty invalid things
            RevertInvalidControls();

            // RefreshRevertOperation_AllWorkersComplete maps the first error of the operation to a
            // message.
            OperationState state = new OperationState();
            state.AllWorkersComplete += this.RefreshRevertOperation_AllWorkersComplete;

            // Re-enabled by UpdateSaveRevertButtons in the completion handler.
            SaveButton.IsEnabled = false;
            RevertButton.IsEnabled = false;
            // The model receives the force flag together with the state that signals completion.
            Model.Revert(state, force);
        }

        /// <summary>Load the content page</summary>
        public void LoadContent()
        {
            // Each call adds every handler again, so a second call makes each handler run twice
            // per event.
            ExternalHostApp.Current.ApplyRequested += this.ExternalHostApp_ApplyRequested;
            ExternalHostApp.Current.RevertRequested += this.ExternalHostApp_RevertRequested;
            ExternalHostApp.Current.RefreshRequested += this.ExternalHostApp_RefreshRequested;
            ExternalHostApp.Current.FocusRenameRequested += this.ExternalHostApp_FocusRenameRequested;
            ExternalHostApp.Current.WarningMessageRequested += this.ExternalHostApp_WarningMessageRequested;
            ExternalHostApp.Current.IsConnectedChanged += this.ExternalHostApp_IsConnectedChanged;
            ExternalHostApp.Current.IsSysWebServerRunningChanged += this.ExternalHostApp_IsSysWebServerRunningChanged;
            ExternalHostApp.Current.IsSysWebServerKnownChanged += this.ExternalHostApp_IsSysWebServerKnownChanged;

            // Permission changes rerun CheckPermissions, which also starts a refresh.
            ExternalHostApp.Current.Authenticator.PermissionsChanged += this.Authenticator_PermissionsChanged;

            // These model events keep the host's dirty flag, the buttons and the modules group in
            // step with the data.
            Model.IsDirtyChanged += this.Model_IsDirtyChanged;
            Model.ModuleInformationChanged += this.Model_ModuleInformationChanged;

            // set scrollviewer background
            bool targetIsSelected = ExternalHostApp.Current.SysApiFramework.IsTargetConnected;
            // Same background choice as in ExternalHostApp_IsConnectedChanged.
            OuterScrollBar.Background = new SolidColorBrush(targetIsSelected ?
                SystemColors.WindowColor : SystemColors.ControlColor);
            // Runs after all subscriptions, so the refresh it starts completes into handlers that
            // are already attached.
            this.CheckPermissions();
        }

        //-----------------------------------------------------------------------------

        private void UpdateGeneralSettingsMessage()
        {
            // Get any error messages that might pop up
            string errorMessage = null;
            // Messages apply only when the model is available and a target is connected; otherwise
            // errorMessage stays null and the box collapses. The branches run in priority order
            // and the first match wins. For example, a readable target that is locked, has no
            // password and no running server shows LockedMessage, even if write permission is also
            // missing.
            if (!Model.IsUnavailable && ExternalHostApp.Current.SysApiFramework.IsTargetConnected)
            {
                // A null HasReadPermissions means permissions have not been determined yet.
                if (!ExternalHostApp.Current.SysApiFramework.HasReadPermissions.HasValue)
                {
                    // We have not checked yet
                    errorMessage = StringLibrary.CheckingPermissionsMessage;
                }
                else if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == false)
                {
                    // Only an explicit false reaches this branch.
                    errorMessage = StringLibrary.NoReadPermissionsMessage;
                }
                else if(!ExternalHostApp.Current.SysApiFramework.IsWebServerRunning && 
                    ExternalHostApp.Current.SysApiFramework.IsLocked && 
                    string.IsNullOrEmpty(ExternalHostApp.Current.SysApiFramework.LockPassword))
                {
                    errorMessage = StringLibrary.LockedMessage;
                }
                else if(!ExternalHostApp.Current.SysApiFramework.HasWritePermissions)
                {
                    // Reached only when the target is readable and the lock branch did not match.
                    errorMessage = StringLibrary.NoWritePermissionsMessage;
                }
                else if (ExternalHostApp.Current.TargetHostUri.Host == "0.0.0.0")
                {
                    errorMessage = StringLibrary.UnconfiguredMessage;
                }
            }

            // add the message to the UI
            GeneralSettingsMessageBox.Visibility = string.IsNullOrEmpty(errorMessage) ? Visibility.Collapsed : Visibility.Visible;
            // The text is set even when it is null; the box is collapsed in that case.
            GeneralSettingsMessage.Text = errorMessage;
        }
        #endregion Public Methods

        #region Async Operations

        /// <summary>
        /// Handles completion of both refresh and revert, using the first error or warning gathered
        /// by the operation state.
        /// </summary>
        private void RefreshRevertOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            OperationResult result = e.FirstErrorOrWarning;
            string message = null;

            // When connected, two specific codes get their own strings. Other negative codes,
            // which are failures in the HRESULT convention these names follow, get the generic
            // refresh failure string. Unauthorized and non-negative codes get no message.
            if (ExternalHostApp.Current.SysApiFramework.IsTargetConnected)
            {
                if (result.Code == mxSysErrorCode.E_NISYSCFG_CONTACTHOST)
                {
                    message = StringLibrary.RevertFailedMessageWIF;
                }
                else if (result.Code == mxSysErrorCode.E_SYSAPI_RESPONSE_SYNTAX)
                {
                    message = StringLibrary.RevertFailedMessageInvalidResponse;
                }
                else if (result.Code < 0 && result.Code != mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)
                {
                    message = GetRefreshRevertFailureString();
                }
            }
            else
            {
                // When disconnected, the only possible message is the invalid settings text. That
                // text matches the warning ProcessInvalidControl shows, so this does not replace
                // it with null.
                if (IsPageInvalid)
                    message = StringLibrary.InvalidSettingsMessage;
            }
            
            // The same message is displayed and sent to the host together with the numeric code; a
            // null message clears the warning.
            ExternalHostApp.Current.DisplayWarningMessage(message);
            ExternalHostApp.Current.NotifyRevertComplete((int)result.Code, message);
            // Re-enables the buttons that BeginRefreshRevertHelper disabled.
            UpdateSaveRevertButtons();
        }

        //-----------------------------------------------------------------------------

        private void SaveOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            // Completion of the save started in BeginSave; the first error or warning decides the
            // message.
            OperationResult result = e.FirstErrorOrWarning;
            string message = null;

            // Figure out if error code is specific enough for user to understand
            switch (result.Code)
            {
                // Codes with a specific meaning get a specific string. S_OK and S_FALSE, the
                // latter also sent when no web server is known, clear the message. Any other code
                // falls through to the generic save failure text.
                case mxSysErrorCode.E_SYSAPI_NAME_SYNTAX:
                    message = StringLibrary.ValidationErrorNameSyntax;
                    break;
                case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
                    message = StringLibrary.SaveAccessDeniedMessage;
                    break;
                case mxSysErrorCode.E_SYSAPI_VALIDATION_VALUE:
                    message = StringLibrary.ValidationErrorGeneral;
                    break;
                case mxSysErrorCode.S_OK:
                case mxSysErrorCode.S_FALSE:
                    message = null;
                    break;
                default:
                    message = GetSaveFailureString();
                    break;
            }

            // Details are appended only to an existing message, so a success that carries details
            // shows nothing. Example: ValidationErrorGeneral, then a newline, then
            // ValidationErrorDetails formatted with the detailed message.
            if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(result.DetailedMessage))
            {
                message += "\n" + string.Format(StringLibrary.ValidationErrorDetails, result.DetailedMessage);
            }

            // The message is both shown on the page and reported with the code to the host; null
            // clears the warning.
            ExternalHostApp.Current.DisplayWarningMessage(message);
            ExternalHostApp.Current.NotifyApplyComplete((int)result.Code, message);
            // Restores the buttons that BeginSave disabled.
            UpdateSaveRevertButtons();
        }
        #endregion Async Operations

        #region Event Handlers

        /// <summary>
        /// A change of the model's dirty flag is passed on to the host flag and the buttons.
        /// </summary>
        private void Model_IsDirtyChanged(object sender, IsDirtyChangedEventArgs e)
        {
            this.UpdateIsDirty();
        }

        //-----------------------------------------------------------------------------

        private void LayoutRoot_BindingValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Validation errors bubble up to the layout root. Added means a control became
            // invalid, and any other action is treated as the control becoming valid. The cast
            // throws InvalidCastException if the original source is not a FrameworkElement.
            ProcessInvalidControl((FrameworkElement)e.OriginalSource, e.Action == ValidationErrorEventAction.Added);
        }

        /// <summary>
        /// Also called by RevertInvalidControls for controls that have been unloaded.
        /// </summary>
        private void ProcessInvalidControl(FrameworkElement control, bool isAdded)
        {
            // This function gets called when the source of a binding is updated.
            // We check to see if there are any new validation errors and update the 
            // internal error state to be used in IsPageDirty.
            if (isAdded)
            {
                // The host is marked invalid as soon as any control reports an error.
                _invalidControls.Add(control);
                ExternalHostApp.Current.IsValid = false;
                ExternalHostApp.Current.DisplayWarningMessage(StringLibrary.InvalidSettingsMessage);
            }
            else
            {
                // The host becomes valid again only when the list is empty. Example: two invalid
                // controls, one corrected, leaves one entry, so IsValid stays false and the
                // warning remains.
                _invalidControls.Remove(control);

                if (!IsPageInvalid)
                {
                    ExternalHostApp.Current.IsValid = true;
                    ExternalHostApp.Current.DisplayWarningMessage(null);
                }
            }
            // Validity feeds IsPageDirty and the Save button, so both branches end by recomputing
            // the dirty state.
            UpdateIsDirty();
        }

        //-----------------------------------------------------------------------------

        public void SetMaxSpecificSettings()
        {
            // Save/Revert buttons are not shown in MAX
            this.PersistenceButtonBar.Visibility = Visibility.Collapsed;

            // Show System Monitor control only if it is supported
            this.SystemMonitorGroup.Visibility = this.SupportsSystemMonitor ? Visibility.Visible : Visibility.Collapsed;
        }

        //-----------------------------------------------------------------------------

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // The Save button and the host's ApplyRequested event share BeginSave.
            this.BeginSave();
        }

        //-----------------------------------------------------------------------------

        private void RevertButton_Click(object sender, RoutedEventArgs e)
        {
            // A dirty page means model changes, unsaved text or invalid controls, and it gets a
            // forced revert. A clean page is only refreshed. UpdateSaveRevertButtons labels the
            // button to match.
            if (IsPageDirty)
            {                
                this.BeginRevert();
            }
            else 
            {               
                this.BeginRefresh();
            }            
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_ApplyRequested(object sender, EventArgs e)
        {
            // The host's apply takes the same path as the Save button.
            this.BeginSave();
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_RevertRequested(object sender, EventArgs e)
        {
            // Permissions are re-requested before reverting. If this raises PermissionsChanged,
            // CheckPermissions starts a further refresh.
            ExternalHostApp.Current.Authenticator.BeginUpdatePermissions();
            this.BeginRevert();
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_RefreshRequested(object sender, EventArgs e)
        {
            // Same as a revert request, but the refresh is not forced.
            ExternalHostApp.Current.Authenticator.BeginUpdatePermissions();
            this.BeginRefresh();
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_FocusRenameRequested(object sender, EventArgs e)
        {
            // This method is here only to satisfy the ExternalHostApp interface for programmatic rename.
        }

        //-----------------------------------------------------------------------------

        private void Authenticator_PermissionsChanged(object sender, MaxPermissionsChangedEventArgs args)
        {
            // Dispatch onto main thread, so permission checks hit up the host app correctly.
            this.Dispatcher.BeginInvoke(() => { this.CheckPermissions(); });
        }

        //-----------------------------------------------------------------------------

        private void CheckPermissions()
        {
            // Order matters: write and read state first, then the message that reads them, then a
            // refresh. The refresh returns without action unless read permission is true.
            this.Model.UpdateCanWrite();
            this.UpdateCanRead();

            // Update the general settings area's information message accordingly
            this.UpdateGeneralSettingsMessage();

            // Refresh the page now that we have updated permissions
            this.BeginRefresh();
        }

        //-----------------------------------------------------------------------------

        private void UpdateCanRead()
        {
            // != false treats null (not yet checked) as readable, so the data stays visible while
            // permissions are pending. BeginRefreshRevertHelper still refuses to refresh in that
            // state, and the message shows CheckingPermissionsMessage.
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions != false)
            {
                SaveButton.Visibility = Visibility.Visible;
                RevertButton.Visibility = Visibility.Visible;
                GeneralSettingsData.Visibility = Visibility.Visible;
                // The group is shown here, but SetMaxSpecificSettings, run just below when
                // IsHostedOutsideWIF is true, may collapse it again.
                SystemMonitorGroup.Visibility = Visibility.Visible;
                // Called directly to recompute the modules group's visibility, which the branch
                // below collapses; the handler does not use its arguments.
                this.Model_ModuleInformationChanged(this, null);

                if (ExternalHostApp.Current.IsHostedOutsideWIF)
                {
                    SetMaxSpecificSettings();
                }
            }
            else
            {
                // Everything showing target data is hidden when read permission is explicitly
                // denied. The modules group is collapsed here too, because otherwise only
                // Model_ModuleInformationChanged controls it.
                SaveButton.Visibility = Visibility.Collapsed;
                RevertButton.Visibility = Visibility.Collapsed;
                GeneralSettingsData.Visibility = Visibility.Collapsed;
                SystemMonitorGroup.Visibility = Visibility.Collapsed;
                ModulesGroup.Visibility = Visibility.Collapsed;
            }
        }

        //-----------------------------------------------------------------------------

        private void ExternalHostApp_WarningMessageRequested(object sender, MessageEventArgs e)
        {
            // expand the message box if we have one, and its hidden
            if (string.IsNullOrEmpty(e.Message))
            {
                // A null or empty message collapses the box. If the storyboard resource is
                // missing, nothing happens and the box keeps its state.
                Storyboard s = WarningMessageBox.Resources["CollapseStory"] as Storyboard;
                if (s is Storyboard)
                {
                    s.Begin();
                }
            }
            else
            {
                // Text and visibility are set before the expand animation starts, so it runs on
                // visible content.
                MessageBody.Text = e.Message;
                WarningMessageBox.Visibility = Visibility.Visible;

                Storyboard s = WarningMessageBox.Resources["ExpandStory"] as Storyboard;
                if (s is Storyboard)
                {
                    s.Begin();
                }
            }
        }

        //-----------------------------------------------------------------------------

        private void WarningMessageCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the collapse animation runs; MessageBody keeps its text.
            Storyboard s = WarningMessageBox.Resources["CollapseStory"] as Storyboard;
            if (s is Storyboard)
            {
                s.Begin();
            }
        }

        //-----------------------------------------------------------------------------

        private void Model_ModuleInformationChanged(object sender, EventArgs e)
        {
            // The modules group shows when there is at least one slot. The empty slots box hides
            // only with exactly one slot. The checkbox is enabled only when some but not all slots
            // are empty. Example: 4 slots with 1 empty enables it; 4 with 4 empty or 0 empty
            // disables it.
            this.ModulesGroup.Visibility = this.Model.NumberOfSlots > 0 ? Visibility.Visible : Visibility.Collapsed;
            this.EmptySlotsBox.Visibility = this.Model.NumberOfSlots == 1 ? Visibility.Collapsed : Visibility.Visible;
            this.EmptySlotsCheckBox.IsEnabled = this.Model.NumberOfEmptySlots != this.Model.NumberOfSlots && this.Model.NumberOfEmptySlots != 0;
        }

        #endregion

        #region Other Methods

        //-----------------------------------------------------------------------------

        private string GetRefreshRevertFailureString()
        {
            // Hosted outside WIF and using a proxy gives the unknown server error text. Otherwise
            // the same text as the contact-host failure is used.
            return ExternalHostApp.Current.IsHostedOutsideWIF && ExternalHostApp.Current.SysApiFramework.UseProxy
                ? StringLibrary.RevertFailedMessageSvrUnknownError
                : StringLibrary.RevertFailedMessageWIF;
        }

        //-----------------------------------------------------------------------------

        private string GetSaveFailureString()
        {
            // One generic text is used for every save code that has no specific message.
            return StringLibrary.SaveFailedMessage;
        }
        #endregion Other

        #region Page Editing Tracking

        /// <summary>Checks if the page is valid.</summary>
        private bool IsPageInvalid
        {
            // Invalid exactly when at least one entry remains in the list.
            get { return _invalidControls.Count > 0; }
        }

        /// <summary>Checks if the page is dirty.</summary>
        private bool IsPageDirty
        {
            get 
            {
                // Any of three sources makes the page dirty. For example, a text box typed into
                // with no model change yet still makes Revert read as revert and allows Save.
                return Model.IsDirty || _editingTextBox is TextBox || IsPageInvalid;
            }
        }

        //-----------------------------------------------------------------------------
        private void UpdateIsDirty()
        {
            // The host's flag and the buttons are always updated together from the same value.
            ExternalHostApp.Current.IsDirty = IsPageDirty;
            UpdateSaveRevertButtons();
        }

        //-----------------------------------------------------------------------------

        private void UpdateSaveRevertButtons()
        {
            // Revert stays enabled even on an invalid page, so bad edits can be discarded. Save
            // needs a page that is dirty and valid. Example: one invalid control makes the page
            // dirty but disables Save.
            RevertButton.IsEnabled = true;
            RevertButton.Content = IsPageDirty ? StringLibrary.RevertButtonText : StringLibrary.RefreshButtonText;
            SaveButton.IsEnabled = IsPageDirty && !IsPageInvalid;
        }

        //-----------------------------------------------------------------------------

        private void RevertInvalidControls()
        {
            // The loop iterates a copy because ProcessInvalidControl removes entries from
            // _invalidControls. Removing from the list while enumerating it directly would throw
            // InvalidOperationException.
            FrameworkElement[] oldInvalidControls = _invalidControls.ToArray();
            foreach (FrameworkElement control in oldInvalidControls)
            {
                // Update is called only on data contexts that implement IUpdatable; other controls
                // are left as they are.
                IUpdatable updatableObject = control.DataContext as IUpdatable;
                if (updatableObject != null)
                {
                    updatableObject.Update();
                }

                // A control that has been unloaded no longer reports that it became
                // valid, so it is removed from the list explicitly.
                if (control.Parent == null)
                {
                    // Controls still in the tree leave the list only when their binding reports
                    // the error removed.
                    this.ProcessInvalidControl(control, false);
                }
            }
        }

        //-----------------------------------------------------------------------------
        private void FlushEditingTextBox()
        {
            // Does nothing unless an edit is pending.
            if (_editingTextBox is TextBox)
            {
                // Pushing the binding explicitly commits text that a binding with the default
                // TextBox trigger would otherwise send only when focus leaves.
                BindingExpression be = _editingTextBox.GetBindingExpression(TextBox.TextProperty);
                if (be is BindingExpression)
                {
                    be.UpdateSource();
                }

                // Dirty state is recomputed afterwards and can stay true through model changes or
                // a validation error raised by the update.
                _editingTextBox = null;
                this.UpdateIsDirty();
            }
        }

        //-----------------------------------------------------------------------------

        private void PageContent_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus bubbles, so OriginalSource is the focused element; only enabled, editable
            // text boxes are tracked.
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox is TextBox && textBox.IsEnabled && !textBox.IsReadOnly)
            {
                // Attached on focus and detached in PageContent_LostFocus, so only typing in the
                // focused box marks the page dirty.
                textBox.TextChanged += this.TextBoxProperty_TextChanged;
            }
        }

        //-----------------------------------------------------------------------------
        
        private void TextBoxProperty_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the first change after focus sets the field and updates dirty state; later
            // keystrokes do nothing until it is cleared.
            if (this._editingTextBox == null)
            {
                this._editingTextBox = sender as TextBox;
                this.UpdateIsDirty();
            }
        }

        //-----------------------------------------------------------------------------

        private void PageContent_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox is TextBox && textBox.IsEnabled && !textBox.IsReadOnly)
            {
                // Detaches the handler added in PageContent_GotFocus for the same box.
                textBox.TextChanged -= this.TextBoxProperty_TextChanged;

                // Clearing here relies on the binding having pushed the value on lost focus; from
                // then on the model's dirty flag decides.
                if (this._editingTextBox is TextBox)
                {
                    this._editingTextBox = null;
                    this.UpdateIsDirty();
                }
            }

            
        }

        #endregion Page Editing Tracking

        #region Hover

        private void GeneralSettings_MouseEnterProperty(object sender, PropertyHoverEventArgs e)
        {
            // Hover events pass the property name to the host; the modules group sends the fixed
            // name "ModuleInformation".
            ExternalHostApp.Current.NotifyHoverOverControl(e.PropertyName);
        }
        private void SystemMonitor_MouseEnterProperty(object sender, PropertyHoverEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl(e.PropertyName);
        }

        private void ModulesGroup_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl("ModuleInformation");
        }

        #endregion Hover
    }
}
