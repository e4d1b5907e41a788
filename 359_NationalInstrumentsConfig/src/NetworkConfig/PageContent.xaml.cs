using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Config;
using NationalInstruments.Config.Certificates;
using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.NetworkConfig.Models;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;
using BindingMode = System.Windows.Data.BindingMode;
using BindingValidationErrorEventArgs = System.Windows.Controls.ValidationErrorEventArgs;
using TextChangedEventArgs = System.Windows.Controls.TextChangedEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using UserControl = System.Windows.Controls.UserControl;

namespace NationalInstruments.Config.NetworkConfig
{
    /// <summary>
    /// This page is all the UI you see in the browser.
    /// </summary>
    public partial class PageContent : UserControl
    {
        /// <summary>
        /// HRESULT-style code that RefreshRevertOperation_Completed compares against the refresh
        /// result to choose the "invalid response" message instead of the generic failure text.
        /// </summary>
        private const int GeneralXmlErrorCode = unchecked((int)0x80040382);

        private List<FrameworkElement> _invalidControls = new List<FrameworkElement>();
        private Control _editingTextBox = null;

        /// <summary>
        /// Builds the alphabetically sorted list of country choice options and registers it as an application resource.
        /// </summary>
        static PageContent()
        {
            // Runs once per AppDomain. Resources.Add throws on a duplicate key, so the
            // "WlanSortedCountries" registration below must stay here and not move to the instance
            // constructor.
            var sortedChoiceOptions = new ChoiceOptionList();

            // Automatically convert the Country string resources to ChoiceOptions. The property name must end with a numeric country code.
            foreach (var p in typeof(StringLibrary).GetProperties())
            {
                // Only string properties named "Country<number>" become options. For example, a
                // property "Country12" yields Value 12. A name whose suffix is not an integer is
                // skipped without error.
                if (p.PropertyType == typeof(string) && p.Name.StartsWith("Country"))
                {
                    var captionValue = (string)p.GetValue(null, null);
                    int indexValue;
                    if (Int32.TryParse(p.Name.Substring("Country".Length), out indexValue))
                        sortedChoiceOptions.Add(new IntChoiceOption { Value = indexValue, Text = captionValue });
                }
            }

            // Sorted by caption in the current UI culture, ignoring case, so the list order
            // follows the localized names rather than the numeric codes.
            sortedChoiceOptions.Sort((x, y) => String.Compare(x.Text, y.Text, StringComparison.CurrentCultureIgnoreCase));

            // Captured before the blank entry is appended, so AllShippingCountryCodes holds only
            // real codes and never -1.
            NetworkAdapterSource.AllShippingCountryCodes = (from IntChoiceOption intChoiceOption in sortedChoiceOptions select intChoiceOption.IntValue).ToList();

            // Appended after the sort so the empty "no country" choice (-1) always stays last in
            // the list.
            sortedChoiceOptions.Add(new IntChoiceOption()
            {
                Value = -1,
                Text = "",
            });
            Application.Current.Resources.Add("WlanSortedCountries", sortedChoiceOptions);
        }
        /// <summary>
        /// Constructor for the page content
        /// </summary>
        public PageContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data model associated with this page
        /// </summary>
        public NetworkSettingsModel Model
        {
            get
            {
                // Returns null if the "Model" resource from the XAML is missing or of another
                // type. Every caller dereferences it directly.
                return Resources["Model"] as NetworkSettingsModel;
            }
        }

        /// <summary>
        /// Fired when the target goes connected-disconnected or disconnected-connected
        /// </summary>
        private void ExternalHostApp_IsConnectedChanged(object sender, EventArgs e)
        {
            Model.UpdateCanWrite();
            UpdateSectionMessage();
            
            // Window color while connected and control color while disconnected. The same
            // expression runs on load so the initial state matches.
            OuterScrollBar.Background = new SolidColorBrush(ExternalHostApp.Current.SysApiFramework.IsTargetConnected ? 
                SystemColors.WindowColor : SystemColors.ControlColor);

            if (!ExternalHostApp.Current.SysApiFramework.IsTargetConnected)
            {
                    // A disconnected target makes any pending warning stale, so it is cleared.
                    ExternalHostApp.Current.DisplayWarningMessage(null);
            }
        }

        private void ExternalHostApp_IsSysWebServerRunningChanged(object sender, EventArgs e)
        {
            Model.UpdateCanWrite();
            UpdateSectionMessage();
        }

        private void ExternalHostApp_IsSysWebServerKnownChanged(object sender, EventArgs e)
        {
            UpdateCanRead();
            UpdateSectionMessage();
        }

        /// <summary>
        /// Script function. 
        /// Determines whether any authentication is on target
        /// </summary>
        [ComVisible(true)]
        public bool IsLocked
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework.IsLocked;
            }
            set
            {
                ExternalHostApp.Current.SysApiFramework.IsLocked = value;
                Model.UpdateCanWrite();
                UpdateSectionMessage();
            }
        }

        /// <summary>
        /// Script function. 
        /// Authentication token passed in from MAX. Required for write operations when IsLocked is true
        /// </summary>
        [ComVisible(true)]
        public string LockPassword
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework.LockPassword;
            }
            set
            {
                ExternalHostApp.Current.SysApiFramework.LockPassword = value;
                Model.UpdateCanWrite();
                UpdateSectionMessage();
            }
        }

        /// <summary>
        /// Script function.
        /// Gets or sets whether the model is simulated
        /// </summary>
        [ComVisible(true)]
        public bool IsSimulated
        {
            get
            {
                return Model.IsSimulated;
            }
            set
            {
                Model.IsSimulated = value;
            }
        }

        /// <summary>
        /// This function does not block or wait for completion. 
        /// When done, it notifies MAX with the status.
        /// </summary>
        public void BeginSave()
        {
            // Without a known web server nothing can be written. Code 1 reports completion to the
            // host with an empty message.
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                ExternalHostApp.Current.NotifyApplyComplete(1, "");
                return;
            }

            // Before you start, flush any pending binding expression on the edit controls. 
            // For example, if they type in a binding "Foo" and hit the save button, the TextChanged event of the edit control will never have fired before now.
            FlushEditingTextBox();

            // First, check to see if there are any detectable validation errors.
            // If so, fail before we start writing, and state that validation failed.
            if (IsPageInvalid)
            {
                // Fails before any write starts, so a page with an outstanding binding error never
                // sends partial settings.
                ExternalHostApp.Current.NotifyApplyComplete(unchecked((int)0x8004037F), StringLibrary.InvalidSettingsMessage);
                return;
            }

            var state = new SaveOperationState();
            state.AllWorkersComplete += SaveOperation_Completed;

            // Now that the save is in progress, disable the save/revert buttons
            // Later, when refresh is completed, the save button will get enabled/disabled as required based on the IsDirty flag
            SaveButton.IsEnabled = false;
            // Both buttons stay disabled until SaveOperation_Completed calls
            // UpdateSaveRevertButtons.
            RevertButton.IsEnabled = false;

            // Returns without waiting. The result arrives through SaveOperation_Completed via the
            // AllWorkersComplete handler attached above.
            Model.Save(state);
        }
        private void BeginRefresh()
        {
            BeginRefreshRevertHelper(false);
        }
        private void BeginRevert()
        {
            BeginRefreshRevertHelper(true);
        }
        private void BeginRefreshRevertHelper(bool force)
        {
            // Unknown (null) read permission is treated the same as denied.
            if (!(ExternalHostApp.Current.SysApiFramework.HasReadPermissions ?? false))
            {
                if (force)
                {
                    // Only a forced revert was requested by the host, so only it needs a
                    // completion notice. A plain refresh just updates the section message.
                    ExternalHostApp.Current.NotifyRevertComplete(1, "");
                }
                UpdateSectionMessage();
                return;
            }

            // Before you start, flush any pending binding expression on the edit controls. 
            // For example, if they type in a binding "Foo" and hit the save button, the TextChanged event of the 
            // edit control will never have fired before now.
            FlushEditingTextBox();
            // Drops invalid entries before reloading. Otherwise stale validation errors would keep
            // the page dirty and block saving after the revert.
            RevertInvalidControls();

            // The force flag travels in Tag and is cast back to bool in
            // RefreshRevertOperation_Completed. Tag must therefore always hold a bool here.
            var state = new OperationState {Tag = force};
            state.AllWorkersComplete += RefreshRevertOperation_Completed;

            // Now that the refresh is in progress, disable the save/revert buttons
            SaveButton.IsEnabled = false;
            RevertButton.IsEnabled = false;

            Model.Revert(state, force);
        }
        private void SaveOperation_Completed(object sender, OperationCompleteEventArgs e)
        {
            var firstErrorOrWarning = e.FirstErrorOrWarning;
            string message = null;
            // Only the first error or warning across all workers decides the message. Later ones
            // are not reported.
            switch (firstErrorOrWarning.Code)
            {
                case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
                    message = StringLibrary.SaveAccessDeniedMessage;
                    break;
                case mxSysErrorCode.E_NISYSCFG_INVALID_IP:
                    message = string.Format(StringLibrary.ValidationErrorInvalidIP, firstErrorOrWarning.WorkerName);
                    break;
                case mxSysErrorCode.E_NISYSCFG_INVALID_SUBNET:
                    message = string.Format(StringLibrary.ValidationErrorInvalidSubnet, firstErrorOrWarning.WorkerName);
                    break;
                case mxSysErrorCode.E_NISYSCFG_INVALID_GATEWAY:
                    message = string.Format(StringLibrary.ValidationErrorInvalidGateway, firstErrorOrWarning.WorkerName);
                    break;
                case mxSysErrorCode.E_NISYSCFG_INVALID_DNS:
                    message = string.Format(StringLibrary.ValidationErrorInvalidDns, firstErrorOrWarning.WorkerName);
                    break;
                case mxSysErrorCode.E_SYSAPI_VALIDATION_VALUE:

                    // This is a semantic validation failure from the Web Service, not a functional failure.
                    message = string.Format(StringLibrary.ValidationErrorGeneral, firstErrorOrWarning.WorkerName);
                    break;
                case mxSysErrorCode.E_SYSAPI_VALIDATION_INCONSISTENT:
                    message = StringLibrary.ValidationErrorInconsistent;
                    break;
                // Success and "no system configuration found" both give a null message, which
                // clears the warning box below.
                case mxSysErrorCode.S_OK:
                case mxSysErrorCode.S_FALSE:
                    message = null;
                    break;
                default:
                    message = GetSaveFailureString();
                    break;
            }

            // Details are appended only to a real message, so a success never shows a stray
            // details line.
            if (!String.IsNullOrEmpty(message) && !String.IsNullOrEmpty(firstErrorOrWarning.DetailedMessage))
                message += "\n" + string.Format(StringLibrary.ValidationErrorDetails, firstErrorOrWarning.DetailedMessage);

            if (firstErrorOrWarning.Code == mxSysErrorCode.S_OK)
            {
                // The sender is the SaveOperationState created in BeginSave. Only that type
                // carries RequiresReboot.
                if (((SaveOperationState)sender).RequiresReboot)
                {
                    ExternalHostApp.Current.RequiresReboot = true;
                    if (!ExternalHostApp.Current.IsHostedOutsideWIF)
                    {
                        // Inside the host the reboot flag alone is reported. The dialog is shown
                        // only when not hosted outside WIF.
                        MessageBox.Show(StringLibrary.RestartRequiredMessage, StringLibrary.PageTitleText, MessageBoxButton.OK);
                    }
                }
            }

            // The host gets the raw code even when the message is null.
            // DisplayWarningMessage(null) collapses the warning box.
            ExternalHostApp.Current.NotifyApplyComplete((int)firstErrorOrWarning.Code, message);
            ExternalHostApp.Current.DisplayWarningMessage(message);

            UpdateSaveRevertButtons();
        }

        private void RefreshRevertOperation_Completed(object sender, OperationCompleteEventArgs e)
        {
            var firstErrorOrWarning = e.FirstErrorOrWarning;
            string message = null;

            // While disconnected no refresh error is shown. The disconnect state itself explains
            // the empty page.
            if (ExternalHostApp.Current.SysApiFramework.IsTargetConnected)
            {
                if (firstErrorOrWarning.Code == mxSysErrorCode.E_NISYSCFG_CONTACTHOST)
                {
                    message = StringLibrary.RevertFailedMessageWIF;
                }
                else if ((int)firstErrorOrWarning.Code == GeneralXmlErrorCode)
                {
                    message = StringLibrary.RevertFailedMessageInvalidResponse;
                }
                else if (((int) firstErrorOrWarning.Code < 0)
                    && (firstErrorOrWarning.Code != mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)
                    && (firstErrorOrWarning.Code != mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED))
                {
                    // This is an actual functional refresh failure; display an error message
                    message = GetRefreshRevertFailureString();
                }
            }

            bool forRevert = (bool) e.Tag;
            if (forRevert)
            {
                ExternalHostApp.Current.NotifyRevertComplete((int) firstErrorOrWarning.Code, message);
            }
            ExternalHostApp.Current.DisplayWarningMessage(message);

            // The status panel is hidden as soon as adapters exist. On an insufficient-permission
            // result it is left as it is, so the permission message is not joined by "none found".
            if (Model.NetworkAdapters.Count > 0)
            {
                StatusTextPanel.Visibility = Visibility.Collapsed;
            }
            else if (firstErrorOrWarning.Code != mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)
            {
                StatusTextPanel.Visibility = Visibility.Visible;
                StatusTextSpinner.Visibility = Visibility.Collapsed;
                StatusText.Text = IsSimulated ? StringLibrary.SimulatedStatus : StringLibrary.NoneFoundStatus;
            }

            UpdateSectionMessage();
            UpdateSaveRevertButtons();
        }

        private void Source_IsDirtyChanged(object sender, IsDirtyChangedEventArgs e)
        {
            UpdateIsDirty();
        }

        #region UI Events

        /// <summary>
        /// This is the "Certificate Management" button
        /// This button sets the Visibility of the Certificate Management section UI
        /// </summary>
        private void CertificateButton_Click(object sender, RoutedEventArgs e)
        {
            CertificateManagementSection.Reset();
            CertificateManagementSection.Visibility = Visibility.Visible;
            NetworkAdapterSection.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This is the event raised by the Certificate Management UI to close itself.
        /// </summary>
        private void CertificateManagementSection_Done(object sender, EventArgs e)
        {
            CertificateManagementSection.Visibility = Visibility.Collapsed;
            NetworkAdapterSection.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This is the "Save" button in the lower right hand corner of the page
        /// This starts the save operation.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            BeginSave();
        }

        /// <summary>
        /// This is the "Revert" button in the lower right hand corner of the page
        /// This reverts the page when it is dirty, otherwise it refreshes it
        /// </summary>
        private void RevertButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsPageDirty)
                BeginRevert();
            else
                BeginRefresh();
        }

        /// <summary>
        /// This is the make 'primary settings' button within the list box of every interface.
        /// If the user has a dirty page, fail with the error "You need to save " first
        /// </summary>
        private void MakePrimaryButton_Click(object sender, RoutedEventArgs e)
        {
            var button = e.OriginalSource as Button;
            if (button != null)
            {
                var selectedObject = button.Tag as NetworkAdapterSource;
                if (selectedObject != null)
                {
                    // Make Primary does not save other pending edits, so it is refused while the
                    // page is dirty to avoid losing or mixing them.
                    if (IsPageDirty)
                    {
                        ExternalHostApp.Current.ShowMessageBox(StringLibrary.MakePrimaryDirtyMessage, StringLibrary.MakePrimaryCaption, MaxMessageBoxButton.OK, MaxMessageBoxIcon.Information);
                    }
                    else
                    {
                        MaxMessageBoxResult result = ExternalHostApp.Current.ShowMessageBox(StringLibrary.MakePrimaryWarningMessage, StringLibrary.MakePrimaryCaption, MaxMessageBoxButton.YesNo, MaxMessageBoxIcon.Warning);
                        if (result == MaxMessageBoxResult.Yes)
                        {
                            var makePrimaryOperationState = new OperationState();
                            makePrimaryOperationState.AllWorkersComplete += MakePrimaryOperation_AllWorkersComplete;
                            // ForceReadonly disables the revert button through
                            // UpdateSaveRevertButtons. It is cleared on failure, after the reboot
                            // call, or in ExternalHostApp_RebootCompleted.
                            Model.ForceReadonly = true;
                            Model.MakePrimary(selectedObject, makePrimaryOperationState);
                        }
                    }
                }
            }
        }

        private void MakePrimaryOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            var firstErrorOrWarning = e.FirstErrorOrWarning;

            // Non-negative codes, warnings included, count as success.
            if ((int)firstErrorOrWarning.Code >= 0)
            {
                if (ExternalHostApp.Current.IsHostedOutsideWIF)
                {
                    try
                    {
                        // The reboot is delegated to the hosting page via script. An
                        // InvalidOperationException from that call is swallowed so the read-only
                        // flag is still cleared.
                        ExternalHostApp.Current.External.Invoke("RebootTarget", new object[] { });
                    }
                    catch (InvalidOperationException)
                    {
                        // Reboot may be unsupported due to System Configuration settings. If so, we'll just fail gracefully and the button will remain locked.
                    }
                    Model.ForceReadonly = false;
                }
                else
                {
                    // Inside WIF, ForceReadonly stays true here and is released only by
                    // ExternalHostApp_RebootCompleted.
                    ExternalHostApp.Current.DisplayWarningMessage(StringLibrary.RestartRequiredMessage);
                }
            }
            else
            {
                string message;
                switch (firstErrorOrWarning.Code)
                {
                    case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
                        message = StringLibrary.SaveAccessDeniedMessage;
                        break;
                    case mxSysErrorCode.E_NISYSCFG_INVALID_IP:
                    case mxSysErrorCode.E_NISYSCFG_INVALID_SUBNET:
                    case mxSysErrorCode.E_NISYSCFG_INVALID_GATEWAY:
                    case mxSysErrorCode.E_NISYSCFG_INVALID_DNS:
                    case mxSysErrorCode.E_SYSAPI_VALIDATION_VALUE:
                        // Unlike save, every field-level validation code maps to the one general
                        // message naming the worker.
                        message = string.Format(StringLibrary.ValidationErrorGeneral, firstErrorOrWarning.WorkerName);
                        break;
                    case mxSysErrorCode.E_SYSAPI_VALIDATION_INCONSISTENT:
                        message = StringLibrary.ValidationErrorInconsistent;
                        break;
                    default:
                        message = GetSaveFailureString();
                        break;
                }
                if (!String.IsNullOrEmpty(message) && !String.IsNullOrEmpty(firstErrorOrWarning.DetailedMessage))
                    message += "\n" + string.Format(StringLibrary.ValidationErrorDetails, firstErrorOrWarning.DetailedMessage);

                ExternalHostApp.Current.DisplayWarningMessage(message);

                Model.ForceReadonly = false;
            }



            // Do not revert the settings here. The make primary should not change any other settings.
        }

        #endregion

        #region Dirty and binding logic

        /// <summary>
        /// This is the global callback for any binding validation error raised in the UI realm
        /// </summary>
        private void LayoutRoot_BindingValidationError(object sender, BindingValidationErrorEventArgs e)
        {
            // The original source is cast directly, so any element raising a binding validation
            // error must be a FrameworkElement.
            ProcessInvalidControl((FrameworkElement) e.OriginalSource, e.Action == ValidationErrorEventAction.Added, e.Error.ErrorContent);
        }

        /// <summary>
        /// Adds or removes a control from the invalid control list
        /// </summary>
        /// <param name="control"></param>
        /// <param name="isAdded"></param>
        /// <param name="validationError"></param>
        private void ProcessInvalidControl(FrameworkElement control, bool isAdded, object validationError)
        {
            if (isAdded)
            {
                // Each Added event adds one entry and each Removed event removes one, so the count
                // tracks outstanding errors. A control with two errors appears twice.
                _invalidControls.Add(control);
                ExternalHostApp.Current.IsValid = false;
                string message = null;
                PropertyRow parentRow;
                NetworkAdapterSource adapterSource;
                // The message names the property row and adapter only when the control sits inside
                // a PropertyRow bound to a NetworkAdapterSource.
                if (FindParentPropertyRow(control, out parentRow, out adapterSource))
                {
                    message = string.Format(StringLibrary.InvalidKnownPropertyMessage, parentRow.Caption,
                                            adapterSource.RawAdapterName);
                }
                else
                {
                    message = StringLibrary.InvalidSettingsMessage;
                }

                if (validationError != null)
                    message += "\n" + string.Format(StringLibrary.ValidationErrorDetails, validationError);

                ExternalHostApp.Current.DisplayWarningMessage(message);
            }
            else
            {



                // Validity is restored and the warning cleared only when the last outstanding
                // error is gone.
                _invalidControls.Remove(control);
                if (!IsPageInvalid)
                {
                    ExternalHostApp.Current.IsValid = true;
                    ExternalHostApp.Current.DisplayWarningMessage(null);
                }
            }
            // An invalid control counts as dirty, so the dirty state is pushed to the host on both
            // add and remove.
            UpdateIsDirty();
        }

        private bool FindParentPropertyRow(FrameworkElement control, out PropertyRow parentRow, out NetworkAdapterSource adapterSource)
        {
            var element = control;
            while (element != null)
            {
                // The walk starts at the parent, never the control itself. It stops at the first
                // PropertyRow whose DataContext is a NetworkAdapterSource, or at the root.
                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
                parentRow = element as PropertyRow;
                if (parentRow != null)
                {
                    adapterSource = parentRow.DataContext as NetworkAdapterSource;
                    if (adapterSource != null)
                    {
                        return true;
                    }
                }
            }
            parentRow = null;
            adapterSource = null;
            return false;
        }

        /// <summary>
        /// Updates the section permissions and read/write locked states, if any.
        /// </summary>
        private void UpdateSectionMessage()
        {
            string message = null;
            // The lifted "!" turns null into null, and "?? false" maps that to false. So unknown
            // permission does not show the no-read message here but falls through to the checking
            // message below.
            if (!ExternalHostApp.Current.SysApiFramework.HasReadPermissions ?? false)
            {
                message = StringLibrary.NoReadPermissionsMessage;
            }
            else if (Model.NetworkAdapters.Count > 0 && ExternalHostApp.Current.SysApiFramework.IsTargetConnected)
            {
                // Reached with null when permissions are still being determined.
                if (!ExternalHostApp.Current.SysApiFramework.HasReadPermissions.HasValue)
                {
                    message = StringLibrary.CheckingPermissionsMessage;
                }
                else if (!ExternalHostApp.Current.SysApiFramework.IsWebServerRunning
                    && ExternalHostApp.Current.SysApiFramework.IsLocked
                    && string.IsNullOrEmpty(ExternalHostApp.Current.SysApiFramework.LockPassword))
                {
                    message = StringLibrary.LockedMessage;
                }
                else if (!ExternalHostApp.Current.SysApiFramework.HasWritePermissions)
                {
                    message = StringLibrary.NoWritePermissionsMessage;
                }
            }

            // An empty or null message hides the section box.
            SectionMessageBox.Visibility = string.IsNullOrEmpty(message) ? Visibility.Collapsed : Visibility.Visible;
            SectionMessage.Text = message;
        }

        #endregion

        #region UI hookups

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Model.UpdateCanWrite();
            ExternalHostApp.Current.ApplyRequested += ExternalHostApp_ApplyRequested;
            ExternalHostApp.Current.RevertRequested += ExternalHostApp_RevertRequested;
            ExternalHostApp.Current.RefreshRequested += ExternalHostApp_RefreshRequested;
            ExternalHostApp.Current.WarningMessageRequested += ExternalHostApp_WarningMessageRequested;
            ExternalHostApp.Current.IsConnectedChanged += ExternalHostApp_IsConnectedChanged;
            ExternalHostApp.Current.IsSysWebServerRunningChanged += ExternalHostApp_IsSysWebServerRunningChanged;
            ExternalHostApp.Current.IsSysWebServerKnownChanged += ExternalHostApp_IsSysWebServerKnownChanged;
            ExternalHostApp.Current.RebootCompleted += ExternalHostApp_RebootCompleted;
            ExternalHostApp.Current.Authenticator.PermissionsChanged += Authenticator_PermissionsChanged;
            // A model-requested full refresh is handled as a host revert: permissions are re-read
            // and the revert is forced.
            Model.FullRefreshRequested += ExternalHostApp_RevertRequested;
            Model.IsDirtyChanged += Source_IsDirtyChanged;
            OuterScrollBar.Background = new SolidColorBrush(ExternalHostApp.Current.SysApiFramework.IsTargetConnected ? 
                SystemColors.WindowColor : SystemColors.ControlColor);
            // Ends in BeginRefresh, so loading the page always starts an initial read.
            CheckPermissions();
        }

        private void ExternalHostApp_WarningMessageRequested(object sender, MessageEventArgs e)
        {
            if (String.IsNullOrEmpty(e.Message))
            {
                // An empty message collapses the box. The storyboard sets Visibility to Collapsed
                // after the 0.2 s fade.
                var collapseStory = WarningMessageBox.Resources["CollapseStory"] as Storyboard;
                if (collapseStory != null)
                {
                    collapseStory.Begin();
                }
                return;
            }

            MessageBody.Text = e.Message;
            // Visibility must be set before the fade-in, or the box would animate while still
            // collapsed.
            WarningMessageBox.Visibility = Visibility.Visible;
            var expandStory = WarningMessageBox.Resources["ExpandStory"] as Storyboard;
            if (expandStory != null)
            {
                expandStory.Begin();
            }
        }

        void ExternalHostApp_ApplyRequested(object sender, EventArgs e)
        {
            BeginSave();
        }

        void ExternalHostApp_RevertRequested(object sender, EventArgs e)
        {
            // Permission updates are started without waiting. Their result arrives later through
            // Authenticator_PermissionsChanged.
            ExternalHostApp.Current.Authenticator.BeginUpdatePermissions();
            BeginRevert();
        }

        void ExternalHostApp_RefreshRequested(object sender, EventArgs e)
        {
            ExternalHostApp.Current.Authenticator.BeginUpdatePermissions();
            BeginRefresh();
        }

        void Authenticator_PermissionsChanged(object sender, MaxPermissionsChangedEventArgs args)
        {
            // CheckPermissions runs on the UI dispatcher because it touches controls.
            Dispatcher.BeginInvoke(CheckPermissions);
        }

        void CheckPermissions()
        {
            Model.UpdateCanWrite();
            UpdateCanRead();
            UpdateSectionMessage();
            BeginRefresh();
        }

        private void UpdateCanRead()
        {
            // If we have "read" permission, unhide the adapter list
            // Show the status text panel if none found.
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions ?? false)
            {
                if (Model.NetworkAdapters.Count == 0)
                {
                    StatusTextPanel.Visibility = Visibility.Visible;
                }
                AdapterListUI.Visibility = Visibility.Visible;
                SaveButton.Visibility = Visibility.Visible;
                RevertButton.Visibility = Visibility.Visible;
                if (ExternalHostApp.Current.IsHostedOutsideWIF)
                {
                    // When hosted outside WIF, the host supplies its own save/revert commands, so
                    // the page's button bar is hidden.
                    SetMaxSpecificSettings();
                }
            }
            else
            {
                // True only for an explicit false. While permission is unknown, the status panel
                // keeps its current visibility.
                if (!ExternalHostApp.Current.SysApiFramework.HasReadPermissions ?? false)
                {
                    StatusTextPanel.Visibility = Visibility.Collapsed;
                }
                AdapterListUI.Visibility = Visibility.Collapsed;
                SaveButton.Visibility = Visibility.Collapsed;
                RevertButton.Visibility = Visibility.Collapsed;
            }
        }

        void ExternalHostApp_RebootCompleted(object sender, EventArgs e)
        {
            Model.ForceReadonly = false;
            // Reloads the adapters with force after the reboot that Make Primary triggered.
            BeginRevert();
        }

        private void WarningMessageCloseButton_Click(object sender, RoutedEventArgs e)
        {
            ExternalHostApp.Current.DisplayWarningMessage(null);
        }


        public void SetMaxSpecificSettings()
        {
            PersistenceButtonBar.Visibility = Visibility.Collapsed;
        }

        private string GetRefreshRevertFailureString()
        {
            // The proxied configuration outside WIF gets its own unknown-error text.
            if (ExternalHostApp.Current.IsHostedOutsideWIF && ExternalHostApp.Current.SysApiFramework.UseProxy)
            {
                
                return StringLibrary.RevertFailedMessageSvrUnknownError;
            }
            return StringLibrary.RevertFailedMessageWIF;
        }

        private string GetSaveFailureString()
        {
            return StringLibrary.SaveFailedMessage;
        }

        #endregion

        #region Dirty page logic

        /// <summary>
        /// true if there is at least one outstanding validation error.
        /// </summary>
        private bool IsPageInvalid
        {
            get
            {
                return _invalidControls.Count > 0;
            }
        }

        /// <summary>
        /// true if the model, or any validation error, or the editing text box says that the page has been modified
        /// </summary>
        private bool IsPageDirty
        {
            get
            {
                // An edit still in the focused text box counts as dirty before it is flushed to
                // the model.
                return Model.IsDirty || _editingTextBox != null || IsPageInvalid;
            }
        }

        /// <summary>
        /// passes the current IsPageDirty state to the host and updates the save/revert buttons
        /// </summary>
        private void UpdateIsDirty()
        {
            ExternalHostApp.Current.IsDirty = IsPageDirty;
            UpdateSaveRevertButtons();
        }
        private void UpdateSaveRevertButtons()
        {
            // Revert stays enabled independent of dirtiness unless Make Primary has locked the
            // page.
            RevertButton.IsEnabled = !Model.ForceReadonly;
            RevertButton.Content = IsPageDirty ? StringLibrary.RevertButtonText : StringLibrary.RefreshButtonText;
            SaveButton.IsEnabled = IsPageDirty;
        }

        private void RevertInvalidControls()
        {
            // Copied because ProcessInvalidControl removes entries from _invalidControls during
            // the loop.
            var invalidControls = _invalidControls.ToArray();
            foreach (var control in invalidControls)
            {
                var revertible = control.DataContext as IUpdatable;
                if (revertible != null)
                {
                    revertible.Update();
                }
                // A control removed from the tree raises no further Removed validation event, so
                // its entry is removed explicitly.
                if (control.Parent == null)
                {
                    // revertible.Update may have disabled a control entirely - removing any binding expression and invalid status.
                    ProcessInvalidControl(control, false, null);
                }
            }
        }

        /// <summary>
        /// Pushes any pending edit of the editing text box to its binding source
        /// </summary>
        private void FlushEditingTextBox()
        {
            if (_editingTextBox != null)
            {
                // TextBox binds Text. A PasswordBox (whose Password cannot be bound) or any other
                // control has no binding here and is only cleared.
                DependencyProperty dependencyProperty = TextBox.TextProperty;
                var bindingExpression = _editingTextBox.GetBindingExpression(dependencyProperty);
                if (bindingExpression != null)
                {
                    bindingExpression.UpdateSource();
                }
                // Cleared after the push so IsPageDirty then reflects the model alone.
                _editingTextBox = null;
                UpdateIsDirty();
            }
        }

        /// <summary>
        /// hooks up an event handler any time a textbox gets focus, this is so we can detect if an edit textbox goes dirty or not
        /// </summary>
        private void PageContent_GotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox)
            {
                var textBox = (TextBox)e.OriginalSource;
                // Only register TextBoxes which are Enabled and IsReadOnly=false
                if (textBox.IsEnabled && !textBox.IsReadOnly)
                {
                    textBox.TextChanged += TextBoxProperty_TextChanged;
                }
            }
            else if (e.OriginalSource is PasswordBox)
            {
                var passwordBox = (PasswordBox)e.OriginalSource;
                if (passwordBox.IsEnabled)
                {
                    passwordBox.PasswordChanged += PasswordBoxProperty_PasswordChanged;
                }
            }
        }

        private void TextBoxProperty_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the first change is tracked. Later keystrokes do not re-raise the dirty update.
            if (_editingTextBox == null)
            {
                _editingTextBox = sender as TextBox;
                UpdateIsDirty();
            }
        }

        private void PasswordBoxProperty_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_editingTextBox == null)
            {
                _editingTextBox = sender as PasswordBox;
                UpdateIsDirty();
            }
        }

        /// <summary>
        /// Unhooks the event handler any time a textbox loses focus, this is so we can detect if an edit textbox goes dirty or not
        /// </summary>
        private void PageContent_LostFocus(object sender, RoutedEventArgs e)
        {
            Control thisControl = null;
            if (e.OriginalSource is TextBox)
            {
                var textBox = (TextBox)e.OriginalSource;

                // Only Unregister TextBoxes which were registered (in PageContent_GotFocus)
                if (textBox.IsEnabled && !textBox.IsReadOnly)
                {
                    textBox.TextChanged -= TextBoxProperty_TextChanged;
                    thisControl = textBox;
                }
            }
            else if (e.OriginalSource is PasswordBox)
            {
                var passwordBox = (PasswordBox)e.OriginalSource;

                // Only Unregister PasswordBoxes which were registered (in PageContent_GotFocus)
                if (passwordBox.IsEnabled)
                {
                    passwordBox.PasswordChanged -= PasswordBoxProperty_PasswordChanged;
                    thisControl = passwordBox;
                }
            }

            // The focused box has left, and its value goes to the source through its binding. It
            // no longer needs separate dirty tracking.
            if (_editingTextBox != null && thisControl != null)
            {
                _editingTextBox = null;
                UpdateIsDirty();
            }
        }

        #endregion

        #region Hover logic
        private void PropertyStack_MouseEnterProperty(object sender, NationalInstruments.Config.Controls.PropertyHoverEventArgs e)
        {
            var propertyName = e.PropertyName;
            
            // Wireless adapters reuse the AdapterMode row, so the hover help is redirected to the
            // wireless topic.
            if (propertyName == "SysConfigAttribute.AdapterMode")
            {
                var targetObject = (FrameworkElement) sender;
                var dataSource = targetObject.DataContext as NetworkAdapterSource;
                if (dataSource != null && dataSource.IsAdapterWireless)   
                {
                    propertyName = "SysConfigAttribute.WirelessMode";
                }
            }

            ExternalHostApp.Current.NotifyHoverOverControl(propertyName);
        }

        private void MakePrimaryButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl("Command.MakePrimary");
        }
        #endregion

        private void AsyncChoiceComboBox_DropDownOpened(object sender, EventArgs e)
        {
            var senderFrameworkElement = (FrameworkElement) sender;
            var targetObject = senderFrameworkElement.Tag as IGetChoicesAsync;
            if (targetObject != null)
            {
                targetObject.BeginChoiceUpdate();
            }
        }

        private void StatusCommand_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button)e.OriginalSource;
            // A button with a Tag that is not an Action does nothing when clicked.
            var action = button.Tag as Action;
            if (action != null)
            {
                action();
            }
        }
    }
}
