/*
 * Drives a settings page for a target's date, time, time zone, daylight-saving flag and a
 * prioritized list of time sync sources, using two models read from the layout resources. Host
 * events for apply, revert, refresh, connection, web-server and permission changes arrive through
 * handlers subscribed on load, and each path re-evaluates which controls are enabled and visible.
 * Saves and reverts run through OperationState objects whose completion handlers show warnings,
 * report results back to the host and restore the button states. Binding validation errors and an
 * unflushed text edit are tracked here so the page's dirty and valid flags stay current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.TimeSync;
using NationalInstruments.Config.TimeSync.Models;
using NationalInstruments.DynamicNavigation;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync
{
    public partial class TimeConfigPage : DynamicPage
    {
        /// <summary>
        /// Controls currently reporting a binding validation error; any entry makes the page
        /// invalid, which disables the time sync save button and makes apply fail. List.Add appends
        /// duplicates and Remove drops only one occurrence, so a control reported as added twice
        /// needs two removals.
        /// </summary>
        private List<FrameworkElement> _invalidControls = new List<FrameworkElement>();
        /// <summary>
        /// The editable text box whose text changed since it gained focus; while non-null the page
        /// counts as dirty, and FlushEditingTextBox pushes its text into its binding source.
        /// </summary>
        private TextBox _editingTextBox;
        /// <summary>
        /// Property names passed to the host when the pointer enters the matching control.
        /// </summary>
        private const string DatePropertyName = "SysConfigAttribute.SystemCurrentDate";
        private const string TimePropertyName = "SysConfigAttribute.SystemCurrentTime";
        private const string TimeZonePropertyName = "SysConfigAttribute.SystemTimeZone";
        private const string DSTPropertyName = "SysConfigAttribute.SystemIsDST";

        public TimeConfigPage()
        {
            InitializeComponent();
            // Defaults to true; the value is read only when deciding whether the DST control may
            // be enabled.
            this.DSTSupported = true;
        }

        public TimeSyncSourceList TimeSyncModel
        {
            // Both models are resources declared on LayoutRoot; the as-cast yields null if the key
            // holds some other type.
            get { return LayoutRoot.Resources["TimeSyncSourceListModel"] as TimeSyncSourceList; }
        }

        public TimeSettings DateTimeModel
        {
            get { return LayoutRoot.Resources["DateTimeSettingsModel"] as TimeSettings; }
        }

        private void ExternalHostApp_IsConnectedChanged(object sender, EventArgs e)
        {
            bool isConnected = ExternalHostApp.Current.SysApiFramework.IsTargetConnected;
            // A connected target gets the window background, a disconnected one the control
            // background.
            OuterScrollBar.Background = new SolidColorBrush(isConnected ? SystemColors.WindowColor : SystemColors.ControlColor);

            UpdateDateTimeControlsEnabled();
        }

        private void ExternalHostApp_IsSysWebServerRunningChanged(object sender, EventArgs e)
        {
            UpdateDateTimeControlsEnabled();
        }

        private void ExternalHostApp_IsSysWebServerKnownChanged(object sender, EventArgs e)
        {
            // UpdateCanRead runs first so visibility is settled before the enabling logic runs.
            UpdateCanRead();
            UpdateDateTimeControlsEnabled();
        }

        /// <summary>
        /// Proxies the framework's lock flag; the setter stores it there and then re-runs the date
        /// and time enabling logic.
        /// </summary>
        public bool IsLocked
        {
            get { return ExternalHostApp.Current.SysApiFramework.IsLocked; }

            set
            {
                ExternalHostApp.Current.SysApiFramework.IsLocked = value;
                UpdateDateTimeControlsEnabled();
            }
        }

        /// <summary>
        /// Proxies the framework's lock password, re-running the enabling logic after each
        /// assignment.
        /// </summary>
        public string LockPassword
        {
            get { return ExternalHostApp.Current.SysApiFramework.LockPassword; }

            set
            {
                ExternalHostApp.Current.SysApiFramework.LockPassword = value;
                UpdateDateTimeControlsEnabled();
            }
        }

        public bool DSTSupported { get; set; }

        private bool IsPageInvalid
        {
            get { return _invalidControls.Count > 0; }
        }

        /// <summary>
        /// RefreshRequested is routed to the revert handler, so a refresh reloads both models
        /// exactly as a revert does. CheckPermissions runs last and itself starts a whole-page
        /// revert, which is how the page loads its data.
        /// </summary>
        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            ExternalHostApp.Current.WarningMessageRequested += new EventHandler<MessageEventArgs>(ExternalHostApp_WarningMessageRequested);
            ExternalHostApp.Current.ApplyRequested += new EventHandler(ExternalHostApp_ApplyRequested);
            ExternalHostApp.Current.RevertRequested += new EventHandler(ExternalHostApp_RevertRequested);
            ExternalHostApp.Current.RefreshRequested += new EventHandler(ExternalHostApp_RevertRequested);
            ExternalHostApp.Current.IsConnectedChanged += new EventHandler(ExternalHostApp_IsConnectedChanged);
            ExternalHostApp.Current.IsSysWebServerRunningChanged += new EventHandler(ExternalHostApp_IsSysWebServerRunningChanged);
            ExternalHostApp.Current.IsSysWebServerKnownChanged += new EventHandler(ExternalHostApp_IsSysWebServerKnownChanged);
            ExternalHostApp.Current.Authenticator.PermissionsChanged += new EventHandler<MaxPermissionsChangedEventArgs>(Authenticator_PermissionsChanged);

            bool isConnected = ExternalHostApp.Current.SysApiFramework.IsTargetConnected;
            OuterScrollBar.Background = new SolidColorBrush(isConnected ? SystemColors.WindowColor : SystemColors.ControlColor);

            DateTimeModel.IsDirtyChanged += new EventHandler<IsDirtyChangedEventArgs>(DateTimeModel_IsDirtyChanged);
            TimeSyncModel.IsDirtyChanged += new EventHandler<IsDirtyChangedEventArgs>(TimeSyncModel_IsDirtyChanged);

            CheckPermissions();
        }

        private void DateTimeModel_IsDirtyChanged(object sender, IsDirtyChangedEventArgs e)
        {
            UpdateDateTimeSaveRevertButtons();
            UpdatePageIsDirty();
        }

        private void TimeSyncModel_IsDirtyChanged(object sender, IsDirtyChangedEventArgs e)
        {
            UpdateTimeSyncSaveRevertButtons();
            UpdatePageIsDirty();
        }

        /// <summary>
        /// The revert button stays enabled and reads Revert while there are unsaved changes and
        /// Refresh otherwise; save is enabled only while the model is dirty.
        /// </summary>
        private void UpdateDateTimeSaveRevertButtons()
        {
            DateTimeRevertButton.IsEnabled = true;
            DateTimeRevertButton.Content = DateTimeModel.IsDirty ? StringLibrary.RevertButtonText : StringLibrary.RefreshButtonText;
            DateTimeSaveButton.IsEnabled = DateTimeModel.IsDirty;
        }

        private void UpdateTimeSyncSaveRevertButtons()
        {
            TimeSyncRevertButton.IsEnabled = true;
            // An empty source list also shows the Revert label; save requires unsaved changes, at
            // least one source and no invalid control.
            TimeSyncRevertButton.Content = TimeSyncModel.IsDirty || TimeSyncModel.Count == 0 ? StringLibrary.RevertButtonText : StringLibrary.RefreshButtonText;
            TimeSyncSaveButton.IsEnabled = TimeSyncModel.IsDirty && TimeSyncModel.Count > 0 && !IsPageInvalid;
        }

        private void UpdatePageIsDirty()
        {
            // A text box with an unflushed edit marks the host dirty even when neither model is.
            ExternalHostApp.Current.IsDirty = DateTimeModel.IsDirty || TimeSyncModel.IsDirty || _editingTextBox != null;
        }

        private void ElevatePriority_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            // The Tag holds the source's position. Both handlers pass the first index of the
            // adjacent pair: raising position 2 passes 1 and lowering position 2 passes 2. Raising
            // position 0 or lowering the last enabled source (position 2 when NumEnabled is 3)
            // does nothing.
            int index = (int)button.Tag;
            if (index > 0 && index < TimeSyncModel.NumEnabled)
            {
                TimeSyncModel.SwapConsecutiveSourcesPriority(index - 1);
                TimeSyncModel.UpdatePriorityButtons();
            }
        }

        private void RelegatePriority_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            int index = (int)button.Tag;
            if (index >= 0 && index < TimeSyncModel.NumEnabled - 1)
            {
                TimeSyncModel.SwapConsecutiveSourcesPriority(index);
                TimeSyncModel.UpdatePriorityButtons();
            }
        }

        private void DateTimeSaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a known web server the click does nothing and the buttons keep their state.
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                return;
            }

            OperationState state = new OperationState();
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(SaveOperation_AllWorkersComplete);
            // Both buttons stay disabled until SaveOperation_AllWorkersComplete recomputes them.
            DateTimeSaveButton.IsEnabled = false;
            DateTimeRevertButton.IsEnabled = false;

            DateTimeModel.Save(state);
        }

        private void DateTimeRevertButton_Click(object sender, RoutedEventArgs e)
        {
            this.RevertDateTime(null);
        }

        private void TimeSyncSaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                return;
            }

            // Pushing the pending text first lets its binding validation run, so an invalid entry
            // can stop the save below.
            FlushEditingTextBox();
            if (IsPageInvalid)
            {
                return;
            }

            OperationState state = new OperationState();
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(SaveOperation_AllWorkersComplete);
            TimeSyncSaveButton.IsEnabled = false;
            TimeSyncRevertButton.IsEnabled = false;

            TimeSyncModel.Save(state);
        }

        private void TimeSyncRevertButton_Click(object sender, RoutedEventArgs e)
        {
            this.RevertTimeSync(null);
        }

        private void SaveOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            // Only the first error or warning of the whole operation decides the message shown.
            OperationResult result = e.FirstErrorOrWarning;

            string message = null;
            switch (result.Code)
            {
                case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
                    message = StringLibrary.SaveAccessDeniedMessage;
                    break;

                case mxSysErrorCode.E_SYSAPI_VALIDATION_VALUE:
                    // Without a worker name the general validation text is used; otherwise the
                    // name is formatted into the per-source text.
                    if (string.IsNullOrEmpty(result.WorkerName))
                    {
                        message = StringLibrary.ValidationErrorGeneral;
                    }
                    else
                    {
                        message = string.Format(StringLibrary.ValidationErrorSource, result.WorkerName);
                    }

                    break;

                case mxSysErrorCode.E_SYSAPI_VALIDATION_INCONSISTENT:
                    message = string.Format(StringLibrary.ValidationErrorSourceInconsistent, result.WorkerName);
                    break;

                default:
                    // Any other code except S_OK and the literal 1 gets the generic save error;
                    // those two leave the message null.
                    if (result.Code != mxSysErrorCode.S_OK &&
                        (int)result.Code != 1)
                    {
                        message = StringLibrary.SaveErrorDescription;
                    }

                    break;
            }

            // Details are appended only to an existing message, so a successful result never shows
            // details alone.
            if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(result.DetailedMessage))
            {
                message += "\n" + string.Format(StringLibrary.ValidationErrorDetails, result.DetailedMessage);
            }

            // A null message is passed on as well; the page's warning handler collapses the
            // warning box when it receives an empty message.
            ExternalHostApp.Current.DisplayWarningMessage(message);

            // The host is notified even when the save came from a page button rather than an apply
            // request.
            ExternalHostApp.Current.NotifyApplyComplete((int)result.Code, message);

            UpdateDateTimeSaveRevertButtons();
            UpdateTimeSyncSaveRevertButtons();
        }

        /// <summary>
        /// An outer state is supplied only by the whole-page revert; this method registers one
        /// worker on it and stores it in the inner state's Tag so the completion handler can report
        /// back. With a null outer state only the inner operation runs.
        /// </summary>
        public void RevertDateTime(OperationState outerState)
        {
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                return;
            }

            if (outerState != null)
            {
                outerState.OnWorkerStarted();
            }

            OperationState state = new OperationState();
            state.Tag = outerState;
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(DateTimeRevertOperation_AllWorkersComplete);
            DateTimeSaveButton.IsEnabled = false;
            DateTimeRevertButton.IsEnabled = false;

            DateTimeModel.Revert(state);
        }

        private void DateTimeRevertOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            OperationResult result = e.FirstErrorOrWarning;
            string message = this.DisplayRevertMessage(result);

            // Enabling is recomputed first because the reload may change whether date and time are
            // supported or available.
            UpdateDateTimeControlsEnabled();
            OperationState outerState = e.Tag as OperationState;
            if (outerState != null)
            {
                // Reported with a null worker name, whereas the time sync path reports "TimeSync".
                outerState.OnWorkerComplete(null, result.Code, message);
            }

            UpdateDateTimeSaveRevertButtons();
        }

        /// <summary>
        /// Date and time are editable only when the model supports them, write permission is
        /// granted and read permission is known to be true; an unknown (null) read permission
        /// counts as no access. Each disabled control has a cover element made visible over it.
        /// </summary>
        private void UpdateDateTimeControlsEnabled()
        {
            bool writePermission = ExternalHostApp.Current.SysApiFramework.HasWritePermissions;
            bool? readPermission = ExternalHostApp.Current.SysApiFramework.HasReadPermissions;
            bool canRead = readPermission.HasValue && readPermission.Value;
            bool isEnabled = DateTimeModel.IsDateTimeSupported && writePermission && canRead;

            Visibility visibility = isEnabled ? Visibility.Collapsed : Visibility.Visible;

            CurrentDateControl.IsEnabled = isEnabled;
            CurrentDateCover.Visibility = visibility;

            CurrentTimeControl.IsEnabled = isEnabled;
            CurrentTimeCover.Visibility = visibility;

            CurrentTimeLabel.Foreground = TimeConfigPage.CreateLabelBrush(isEnabled);
            CurrentTimeControl.Foreground = TimeConfigPage.CreateLabelBrush(isEnabled);

            // When the model is unavailable, time zone and DST are always disabled, and the
            // message box is shown only for unknown or denied read permission; with read
            // permission granted it keeps whatever state it had.
            if (DateTimeModel.IsUnavailable)
            {
                TimezoneControl.IsEnabled = false;
                TimeZoneCover.Visibility = Visibility.Visible;

                DSTControl.IsEnabled = false;
                DSTCover.Visibility = Visibility.Visible;

                TimeZoneLabel.Foreground = TimeConfigPage.CreateLabelBrush(false);

                if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == null)
                {
                    this.DateTimeDisabledMessage.Text = StringLibrary.CheckingPermissionsMessage;
                    this.DateTimeDisabledMessageBox.Visibility = Visibility.Visible;
                }
                else if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == false)
                {
                    this.DateTimeDisabledMessage.Text = StringLibrary.NoReadPermissionsMessage;
                    this.DateTimeDisabledMessageBox.Visibility = Visibility.Visible;
                }
            }
            else
            {
                bool isConnected = ExternalHostApp.Current.SysApiFramework.IsTargetConnected;
                // A target whose host part equals that literal address is treated as having no
                // host, which disables the time zone control.
                bool hasHost = ExternalHostApp.Current.TargetHostUri.Host != "0.0.0.0";
                bool timezoneEnabled = isConnected && hasHost && writePermission;
                TimezoneControl.IsEnabled = timezoneEnabled;
                TimeZoneCover.Visibility = timezoneEnabled ? Visibility.Collapsed : Visibility.Visible;

                // DST follows the time zone control and is further gated by DSTSupported.
                bool dstEnabled = timezoneEnabled && DSTSupported;
                DSTControl.IsEnabled = dstEnabled;
                DSTCover.Visibility = dstEnabled ? Visibility.Collapsed : Visibility.Visible;

                TimeZoneLabel.Foreground = TimeConfigPage.CreateLabelBrush(timezoneEnabled);
                // The message box is hidden when date and time are editable, the target is
                // disconnected or the web server is unknown. Otherwise its text names the first
                // failing condition: no host, then no write permission, then a general unavailable
                // message.
                if (isEnabled || !isConnected || !ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
                {
                    DateTimeDisabledMessageBox.Visibility = Visibility.Collapsed;
                }
                else 
                {
                    if (!hasHost)
                    {
                        this.DateTimeDisabledMessage.Text = StringLibrary.TimeSettingsUnavailableMessage;
                    }
                    else if (!writePermission)
                    {
                        this.DateTimeDisabledMessage.Text = StringLibrary.NoWritePermissionsMessage;
                    }
                    else
                    {
                        this.DateTimeDisabledMessage.Text = StringLibrary.DateTimeUnavailableMessage;
                    }

                    this.DateTimeDisabledMessageBox.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Pending text is flushed and invalid controls are reset before the reload, so stale
        /// validation entries do not keep the page invalid afterwards.
        /// </summary>
        public void RevertTimeSync(OperationState outerState)
        {
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                return;
            }

            if (outerState != null)
            {
                outerState.OnWorkerStarted();
            }

            // The searching message is shown only while the web server is running; the completion
            // handler hides it.
            if (ExternalHostApp.Current.SysApiFramework.IsWebServerRunning)
            {
                SearchingForSourcesMessage.Visibility = Visibility.Visible;
            }
            FlushEditingTextBox();
            RevertInvalidControls();

            OperationState state = new OperationState();
            state.Tag = outerState;
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(TimeSyncRevertOperation_AllWorkersComplete);
            TimeSyncSaveButton.IsEnabled = false;
            TimeSyncRevertButton.IsEnabled = false;
            TimeSyncModel.Revert(state);
        }

        private void TimeSyncRevertOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            // Only with read permission confirmed is the searching message hidden and the section
            // shown, and the section only appears if at least one source came back; an empty
            // result leaves the section as it was.
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == true)
            {
                SearchingForSourcesMessage.Visibility = Visibility.Collapsed;
                if (TimeSyncModel.Count > 0)
                {
                    this.TimeSyncSection.Visibility = Visibility.Visible;
                }
            }
            OperationResult result = e.FirstErrorOrWarning;
            string message = this.DisplayRevertMessage(result);
            OperationState outerState = e.Tag as OperationState;
            if (outerState != null)
            {
                outerState.OnWorkerComplete("TimeSync", result.Code, message);
            }

            UpdateTimeSyncSaveRevertButtons();
        }

        /// <summary>
        /// Completes the whole-page revert by reporting the first error or warning code and its
        /// detailed message to the host.
        /// </summary>
        private void WholePageRevertOperation_AllWorkersComplete(object sender, OperationCompleteEventArgs e)
        {
            OperationResult result = e.FirstErrorOrWarning;
            ExternalHostApp.Current.NotifyRevertComplete((int)result.Code, result.DetailedMessage);
        }

        private void ExternalHostApp_WarningMessageRequested(object sender, MessageEventArgs e)
        {
            // An empty message plays the collapse storyboard; a non-empty one sets the text and
            // makes the box visible before the expand storyboard starts, so the animation has a
            // visible element to act on. A missing storyboard is skipped.
            if (string.IsNullOrEmpty(e.Message))
            {
                Storyboard hideWarningMessageBoxStart = this.WarningMessageBox.Resources["CollapseStory"] as Storyboard;

                if (hideWarningMessageBoxStart != null)
                {
                    hideWarningMessageBoxStart.Begin(this.WarningMessageBox);
                }
            }
            else
            {
                this.MessageBody.Text = e.Message;
                this.WarningMessageBox.Visibility = Visibility.Visible;

                Storyboard showWarningMessageBoxStart = this.WarningMessageBox.Resources["ExpandStory"] as Storyboard;

                if (showWarningMessageBoxStart != null)
                {
                    showWarningMessageBoxStart.Begin(this.WarningMessageBox);
                }
            }
        }

        private void WarningMessageCloseButton_Click(object sender, RoutedEventArgs e)
        {
            ExternalHostApp.Current.DisplayWarningMessage(null);
        }

        private void ExternalHostApp_ApplyRequested(object sender, EventArgs e)
        {
            // With no known web server the apply is reported at once with code 1 and an empty
            // message, without saving.
            if (!ExternalHostApp.Current.SysApiFramework.IsWebServerKnown)
            {
                ExternalHostApp.Current.NotifyApplyComplete(1, string.Empty);
                return;
            }

            FlushEditingTextBox();
            if (this.IsPageInvalid)
            {
                // Invalid controls block the apply; the host receives this failure code and the
                // invalid-settings message.
                ExternalHostApp.Current.NotifyApplyComplete(-2147467259, StringLibrary.InvalidSettingsMessage);
                return;
            }

            OperationState state = new OperationState();
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(SaveOperation_AllWorkersComplete);
            // The page registers itself as one worker before handing the shared state to both
            // models and completes that worker with S_OK afterwards, so both saves are started
            // before the page's own worker finishes.
            state.OnWorkerStarted();

            DateTimeModel.Save(state);
            TimeSyncModel.Save(state);

            state.OnWorkerComplete(mxSysErrorCode.S_OK);
        }

        private void ExternalHostApp_RevertRequested(object sender, EventArgs e)
        {
            // Unknown or denied read permission ends the revert immediately, reported to the host
            // with code 1 and an empty message.
            bool? readPermission = ExternalHostApp.Current.SysApiFramework.HasReadPermissions;
            if (readPermission == false || readPermission == null)
            {
                ExternalHostApp.Current.NotifyRevertComplete(1, string.Empty);
                return;
            }

            OperationState state = new OperationState();
            state.AllWorkersComplete += new EventHandler<OperationCompleteEventArgs>(WholePageRevertOperation_AllWorkersComplete);
            state.OnWorkerStarted();

            // Each revert registers one worker on the shared state, and the page's own worker
            // wraps both, as in the apply handler.
            this.RevertDateTime(state);
            this.RevertTimeSync(state);

            state.OnWorkerComplete(mxSysErrorCode.S_OK);

            // A permissions refresh is requested after the reload has been started.
            ExternalHostApp.Current.Authenticator.BeginUpdatePermissions();
        }

        private void Authenticator_PermissionsChanged(object sender, MaxPermissionsChangedEventArgs args)
        {
            // The event is marshalled to the page's dispatcher with BeginInvoke, so
            // CheckPermissions touches the controls on the UI thread and runs asynchronously after
            // the event returns.
            base.Dispatcher.BeginInvoke(new Action(() => { this.CheckPermissions(); }));
        }

        /// <summary>
        /// Order matters: visibility is set first, then enabling, then a full reload starts; the
        /// description and the model's write flag are updated after the reload has been requested.
        /// </summary>
        private void CheckPermissions()
        {
            UpdateCanRead();

            UpdateDateTimeControlsEnabled();

            ExternalHostApp_RevertRequested(this, new EventArgs());

            // The description appears only when read permission is confirmed true and write
            // permission is granted.
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == true &&
                ExternalHostApp.Current.SysApiFramework.HasWritePermissions)
            {
                this.DateTimeDescription.Visibility = Visibility.Visible;
            }
            else
            {
                this.DateTimeDescription.Visibility = Visibility.Collapsed;
            }

            TimeSyncModel.UpdateCanWrite();
        }

        private void UpdateCanRead()
        {
            if (ExternalHostApp.Current.SysApiFramework.HasReadPermissions == true)
            {
                this.DateTimeData.Visibility = Visibility.Visible;
                this.DateTimeSaveButton.Visibility = Visibility.Visible;
                this.DateTimeRevertButton.Visibility = Visibility.Visible;
                // When IsHostedOutsideWIF is set, SetMaxSpecificSettings immediately hides the
                // date and time buttons just made visible, along with the time sync buttons.
                if (ExternalHostApp.Current.IsHostedOutsideWIF)
                {
                    SetMaxSpecificSettings();
                }
            }
            else
            {
                // Without confirmed read permission all date and time data, both buttons, the
                // searching message and the time sync section are hidden.
                this.DateTimeData.Visibility = Visibility.Collapsed;
                this.DateTimeSaveButton.Visibility = Visibility.Collapsed;
                this.DateTimeRevertButton.Visibility = Visibility.Collapsed;
                this.SearchingForSourcesMessage.Visibility = Visibility.Collapsed;
                this.TimeSyncSection.Visibility = Visibility.Collapsed;
            }
        }

        private void MyTimeUpDown_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clock updates pause while the time control has focus and resume when focus leaves,
            // so the model's ticking is held while the user edits the value.
            DateTimeModel.PauseClockUpdate();
        }

        private void MyTimeUpDown_LostFocus(object sender, RoutedEventArgs e)
        {
            DateTimeModel.ResumeClockUpdate();
        }

        /// <summary>
        /// Hides both pairs of save and revert buttons on the page.
        /// </summary>
        internal void SetMaxSpecificSettings()
        {
            //Max window specific settings
            this.DateTimeRevertButton.Visibility = Visibility.Collapsed;
            this.DateTimeSaveButton.Visibility = Visibility.Collapsed;
            this.TimeSyncRevertButton.Visibility = Visibility.Collapsed;
            this.TimeSyncSaveButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Negative codes produce a failure message except unauthorized, which gets none;
        /// non-negative codes also give null, and the null is still sent so a previous warning is
        /// cleared.
        /// </summary>
        private string DisplayRevertMessage(OperationResult result)
        {
            string message = null;

            if (result.Code < 0 && result.Code != mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)
            {
                message = this.GetRevertFailureString();
            }

            ExternalHostApp.Current.DisplayWarningMessage(message);
            return message;
        }

        private string GetRevertFailureString()
        {
            // The server-unknown failure text is used only when IsHostedOutsideWIF and the proxy
            // flag are both set; every other case gets the other text.
            if (ExternalHostApp.Current.IsHostedOutsideWIF && ExternalHostApp.Current.SysApiFramework.UseProxy)
            {
                return StringLibrary.RevertFailedMessageSvrUnknownError;
            }
            else
            {
                return StringLibrary.RevertFailedMessageWIF;
            }
        }

        private void TimeSyncSection_BindingValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Validation errors bubble up from bindings inside the time sync section; the original
            // source is the control in error, and the action tells whether the error was added or
            // cleared.
            this.ProcessInvalidControl((FrameworkElement)e.OriginalSource, e.Action == ValidationErrorEventAction.Added);
        }

        /// <summary>
        /// Adding marks the host invalid and shows the invalid-settings warning; removing clears
        /// both only once no invalid control remains. Buttons and the dirty flag are refreshed in
        /// either case.
        /// </summary>
        private void ProcessInvalidControl(FrameworkElement control, bool isAdded)
        {
            if (isAdded)
            {
                _invalidControls.Add(control);
                ExternalHostApp.Current.IsValid = false;
                ExternalHostApp.Current.DisplayWarningMessage(StringLibrary.InvalidSettingsMessage);
            }
            else
            {
                _invalidControls.Remove(control);
                if (!this.IsPageInvalid)
                {
                    ExternalHostApp.Current.IsValid = true;
                    ExternalHostApp.Current.DisplayWarningMessage(null);
                }
            }

            UpdateTimeSyncSaveRevertButtons();
            UpdatePageIsDirty();
        }

        private void RevertInvalidControls()
        {
            // The list is copied first because ProcessInvalidControl removes entries, and changing
            // a List during foreach throws. Update on a data context implementing IUpdatable
            // resets the bound values; a control with no parent is removed explicitly, while one
            // still in the tree is left for its own validation event to clear.
            foreach (FrameworkElement control in _invalidControls.ToArray())
            {
                IUpdatable updatable = control.DataContext as IUpdatable;
                if (updatable != null)
                {
                    updatable.Update();
                }

                if (control.Parent == null)
                {
                    this.ProcessInvalidControl(control, false);
                }
            }
        }

        private void FlushEditingTextBox()
        {
            if (_editingTextBox != null)
            {
                // UpdateSource pushes the text to the bound property and can raise a validation
                // error that lands in _invalidControls before the caller checks IsPageInvalid.
                var bindingExp = _editingTextBox.GetBindingExpression(TextBox.TextProperty);
                if (bindingExp != null)
                {
                    bindingExp.UpdateSource();
                }

                _editingTextBox = null;
                UpdatePageIsDirty();
            }
        }

        private void TimeSyncTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox timeTextBox = e.OriginalSource as TextBox;
            // Only enabled, writable text boxes are watched; the LostFocus handler applies the
            // same test so it unsubscribes exactly the boxes subscribed here.
            if (timeTextBox != null && timeTextBox.IsEnabled && !timeTextBox.IsReadOnly)
            {
                timeTextBox.TextChanged += new TextChangedEventHandler(EditingTextBox_TextChanged);
            }
        }

        private void EditingTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the first change is recorded, so later keystrokes in the same box do not re-run
            // the dirty update.
            if (_editingTextBox == null)
            {
                _editingTextBox = sender as TextBox;
                UpdatePageIsDirty();
            }
        }

        private void TimeSyncTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox timeTextBox = e.OriginalSource as TextBox;
            if (timeTextBox != null && timeTextBox.IsEnabled && !timeTextBox.IsReadOnly)
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method.
                timeTextBox.TextChanged -= new TextChangedEventHandler(EditingTextBox_TextChanged);
                if (_editingTextBox != null)
                {
                    // Losing focus clears the pending edit without flushing it, relying on the
                    // binding's own update on focus loss.
                    _editingTextBox = null;
                    UpdatePageIsDirty();
                }
            }
        }

        private static Brush CreateLabelBrush(bool isEnabled)
        {
            // Enabled labels are black; disabled ones use a fixed opaque light grey.
            return new SolidColorBrush(isEnabled ? Colors.Black : Color.FromArgb(255, 204, 204, 204));
        }

        /// <summary>
        /// Each hover handler sends the host the property name of the control under the pointer.
        /// </summary>
        private void Calendar_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl(DatePropertyName);
        }

        private void CurrentTime_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl(TimePropertyName);
        }

        private void TimeZone_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl(TimeZonePropertyName);
        }

        private void DSTControl_MouseEnter(object sender, MouseEventArgs e)
        {
            ExternalHostApp.Current.NotifyHoverOverControl(DSTPropertyName);
        }
    }
}
