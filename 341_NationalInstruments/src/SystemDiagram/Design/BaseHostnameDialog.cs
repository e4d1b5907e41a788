/*
 * A base window for dialogs that edit a hostname. A subclass hands its text box, warning text
 * block and update button to RegisterDialogControls, which hooks the text-change and click
 * handlers and loads the original hostname. Each edit enables the update button only for non-blank
 * text and resets the warning. On click, when ShouldDeployHostnameChange is true, the name is
 * checked first by the diagram content's HardwareAliasService and then against the hostnames of
 * the known remote systems, and DialogResult is set to true only if both checks pass. Closing
 * unhooks the handlers and drops the held references.
 */
using System;
using System.Windows.Controls;

using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Windows;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class BaseHostnameDialog : BaseWindow
    {
        private readonly bool _requireUniqueHostname;
        private ISystemModelContent _diagramContent;
        private ShellTextBox _hostnameTextBox;
        private ShellTextBlock _warningMessageTextBlock;
        private Button _updateButton;

        /// <summary>
        /// The uniqueness requirement defaults to whether the diagram content's match state reports
        /// any match; diagramContent is dereferenced here, so it must not be null.
        /// </summary>
        protected BaseHostnameDialog(ICompositionHost host, ISystemModelContent diagramContent, string hostname)
            : this(host, diagramContent, diagramContent.GetMatchState().IsMatchedAny(), hostname)
        {
        }

        protected BaseHostnameDialog(ICompositionHost host, ISystemModelContent diagramContent, bool requireUniqueHostname, string hostname)
        {
            _diagramContent = diagramContent;
            OriginalHostname = hostname;
            _requireUniqueHostname = requireUniqueHostname;
            RemoteSystemsManager = host.GetSharedExportedValue<IRemoteSystemsManager>();
            ScheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        protected IRemoteSystemsManager RemoteSystemsManager { get; private set; }

        protected IScheduledActivityManager ScheduledActivityManager { get; private set; }

        public string OriginalHostname { get; }

        /// <summary>
        /// Reads the text box directly, so it must not be read before RegisterDialogControls has
        /// supplied the controls.
        /// </summary>
        public virtual string RequestedHostname => _hostnameTextBox.Text;

        /// <summary>
        /// Gets whether or not the current state of the dialog warrants deployment.
        /// </summary>
        public virtual bool ShouldDeployHostnameChange => true;

        internal string CurrentWarningText => _warningMessageTextBlock.Text;

        internal PlatformBrush CurrentWarningMessageColor => (PlatformBrush)_warningMessageTextBlock.Foreground;

        protected virtual string DefaultWarningText => string.Empty;

        /// <summary>
        /// InitializeHostnameTextBox runs after the handlers are attached, so setting the original
        /// text can raise TextChanged and set the update button's enabled state from that hostname.
        /// </summary>
        protected void RegisterDialogControls(ShellTextBox hostnameTextBox, ShellTextBlock warningMessageTextBlock, Button updateButton)
        {
            _hostnameTextBox = hostnameTextBox;
            _warningMessageTextBlock = warningMessageTextBlock;
            _updateButton = updateButton;

            _hostnameTextBox.TextChanged += HostnameTextBox_TextChanged;
            _updateButton.Click += UpdateButton_Click;

            InitializeHostnameTextBox();
        }

        protected override void OnClosed(EventArgs e)
        {
            _hostnameTextBox.TextChanged -= HostnameTextBox_TextChanged;
            _updateButton.Click -= UpdateButton_Click;

            // We need to free all references so that someone who keeps a reference to the dialog doesn't
            // keep all other objects alive. This seems to be a problem with ConnectToSystemDialog.
            _diagramContent = null;
            Owner = null;
            RemoteSystemsManager = null;
            ScheduledActivityManager = null;
            base.OnClosed(e);
        }

        protected void InitializeHostnameTextBox()
        {
            _hostnameTextBox.Text = OriginalHostname;
            // The length limit comes from the alias service for this diagram content, so typed
            // names cannot exceed the alias length it allows.
            _hostnameTextBox.MaxLength = HardwareAliasService.GetMaximumAliasLength(_diagramContent);
            _hostnameTextBox.Focus();
            _hostnameTextBox.SelectAll();
        }

        protected virtual void HostnameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateValidationState();
        }

        protected void UpdateValidationState()
        {
            //The update button will be null while we are loading the dialog.
            if (_updateButton == null)
            {
                return;
            }

            // Update button is only enabled when there is a hostname
            _updateButton.IsEnabled = !string.IsNullOrWhiteSpace(RequestedHostname);
            // Any edit clears a shown warning and restores DefaultWarningText in black, so a stale
            // warning never stays after the user changes the name.
            ClearWarningMessage();
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // When no deployment is warranted, both checks are skipped and any text is accepted.
            if (ShouldDeployHostnameChange)
            {
                // Raise a warning if new name is invalid.
                var hostname = _hostnameTextBox.Text;
                if (IsHostnameInvalid(hostname, out var warning))
                {
                    DisplayWarningMessage(warning);
                    return;
                }

                // Raise a warning if new name is in use.
                if (IsHostnameInUse(hostname))
                {
                    DisplayWarningMessage(LocalizedStrings.UpdateControllerDialog_NameInUseMessage);
                    return;
                }
            }
            DialogResult = true;
        }

        private bool IsHostnameInUse(string name)
        {
            // Keeping the dialog's own name is never reported as in use: an original "RIO-1" and a
            // typed "rio-1" compare equal ignoring case, so false is returned even though that
            // system is listed. When uniqueness is not required, every name passes.
            if (!_requireUniqueHostname || string.Equals(OriginalHostname, name, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            return RemoteSystemsManager.RemoteSystems.Any(x => string.Equals(x.Hostname, name, StringComparison.InvariantCultureIgnoreCase));
        }

        private bool IsHostnameInvalid(string name, out string warning)
        {
            warning = null;
            // Only the first alias service is used; if none is found, every name counts as valid.
            var service = _diagramContent.QueryService<HardwareAliasService>().FirstOrDefault();
            if (service != null && !service.ValidateHardwareAlias(name, _diagramContent, out warning))
            {
                // A failed validation with no message still yields a warning, so
                // DisplayWarningMessage always gets text to show.
                if (string.IsNullOrEmpty(warning))
                {
                    // If warning message is null, we need to display the default message indicating the hostname is invalid.
                    warning = LocalizedStrings.UpdateControllerDialog_NameInvalidMessage;
                }
                return true;
            }
            return false;
        }

        private void DisplayWarningMessage(string message)
        {
            _warningMessageTextBlock.Text = message;
            _warningMessageTextBlock.Foreground = PlatformBrushes.NIWarningBrush;
            // The "Warning" state marks the text box; ClearWarningMessage resets it to null.
            _hostnameTextBox.State = "Warning";
        }

        private void ClearWarningMessage()
        {
            _warningMessageTextBlock.Text = DefaultWarningText;
            _warningMessageTextBlock.Foreground = PlatformBrushes.NIBlackBrush;
            _hostnameTextBox.State = null;
        }
    }
}
