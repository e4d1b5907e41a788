/*
 * Decides which configuration-driven dialogs to show: an exit message when a kill switch is set or
 * the running version is below a minimum, an update-check result, and the "what's new" page. Its
 * inputs come from imported ConfigItems, ConfigTokens, VersionProvider and DeviceModel.
 * TryShowConfigDialogs runs the two exit checks first and stops if either fires. Otherwise, when
 * web checks are requested, it unlocks the what's-new check and queues the automatic update check
 * and the what's-new dialog. CheckForUpdates seeds both result messages with error text, which the
 * version checks replace, so ShowAvailableUpdates can tell a failed parse from "no updates".
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.SourceModel;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Shared.X3Log;
using NationalInstruments.X3.X3VI.Design.View;
using NationalInstruments.X3.X3VI.Design.View.App;
using NationalInstruments.X3.X3VI.Design.ViewModel.App;

namespace NationalInstruments.X3.X3VI.Design
{
    /// <summary>
    /// Render config set dialogs such as firmware or software update dialogs.
    /// </summary>
    [PartMetadata("ForRootCatalog", null)]
    [Export(typeof(ConfigDialogManager))]
    public class ConfigDialogManager : UserControl
    {
        #region Constants and Members

        /// <summary>
        /// Size passed to the WhatsNew control for its web view.
        /// </summary>
        private const double WhatsNewDefaultHeight = 500;
        private const double WhatsNewDefaultWidth = 800;
        /// <summary>
        /// Reset to the error text by each CheckForUpdates call; left at that text when the
        /// matching latest-version string fails to parse.
        /// </summary>
        private string _softwareUpdateMessage;
        private string _firmwareUpdateMessage;
        /// <summary>
        /// Stays false until TryShowConfigDialogs runs with web checks. While false,
        /// CanShowWhatsNewDialog refuses every request, menu requests included.
        /// </summary>
        private bool _canCheckWhatsNewDialog;

        #endregion Constants and Members

        #region Properties

        [Import]
        public ApplicationSettings ApplicationSettings { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        [Import]
        public ConfigItems ConfigItems { get; set; }

        [Import]
        public VersionProvider VersionProvider { get; set; }

        [Import]
        public MultiProjectSupport MultiProjectSupport { get; set; }

        [Import]
        public DeviceModel DeviceModel { get; set; }

        [Import]
        public RootViewModel RootViewModel { get; set; }

        /// <summary>
        /// Gets the current firmware version.
        /// </summary>
        /// <returns>The current firmware version.</returns>
        private Version CurrentFirmwareVersion
        {
            get
            {
                // The version is parsed from the path of the newest firmware file, using the
                // ".bin" extension.
                string firmwareFilePath = DeviceModel.MostRecentFirmwareFile();

                string version = string.Empty;
                // The language code is seeded from the education token and passed by ref, so the
                // parser may change it, but only the version is used here.
                string language = ConfigTokens.EducationVersion ? "E" : "H";
                double soundBank = 0.0;
                DeviceModel.ParseVersionFromFilePath(firmwareFilePath, ".bin", ref version, ref language, ref soundBank);

                // The Version constructor throws if the parsed text is not a valid version, for
                // example when nothing was parsed and it is still empty.
                return new Version(version);
            }
        }

        #endregion Properties

        #region Private Methods

        public void TryShowConfigDialogs(bool performWebChecks)
        {
            // The checks short-circuit: the minimum-version check is skipped when the kill switch
            // fires, so at most one exit message is queued.
            if (CheckKillSwitch() || CheckMinimumVersion())
            {
                return;
            }
            if (performWebChecks)
            {
                _canCheckWhatsNewDialog = true;
                // Queued on the dispatcher, so the update check and the dialog run after the
                // current UI work, on the UI thread.
                Dispatcher.BeginInvoke(() =>
                {
                    DoAutoUpdateCheckIfAllowed();
                    if (CanShowWhatsNewDialog(false))
                    {
                        ShowWhatsNewDialog();
                    }

                    // Asks WPF to re-query command enablement, because the work above may have
                    // changed state that commands depend on.
                    CommandManager.InvalidateRequerySuggested();
                });
            }
        }

        /// <summary>
        /// Check for a kill switch.
        /// </summary>
        /// <returns>True if the kill switch is set.</returns>
        private bool CheckKillSwitch()
        {
            // The setting goes through Int16 to Boolean. For example, "0" gives false and "1" or
            // any other nonzero number gives true. Non-numeric text throws instead of returning
            // false.
            bool killSwitch = Convert.ToBoolean(Convert.ToInt16(ConfigItems.KillSwitch));
            if (killSwitch)
            {
                PresentExitMessage(ConfigItems.KillSwitchText);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check the minimum version of the X3 software.
        /// </summary>
        /// <returns>True if the version is below the minimum version.</returns>
        private bool CheckMinimumVersion()
        {
            Version minimumVersion;
            // TryParse leaves minimumVersion null on failure, so a missing or malformed minimum
            // never blocks. For example, a minimum of "2.0" with running version 1.5 triggers the
            // exit message.
            Version.TryParse(ConfigItems.MinimumVersion, out minimumVersion);
            if (minimumVersion != null && minimumVersion > VersionProvider.Version)
            {
                PresentExitMessage(ConfigItems.MinimumVersionText);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Present a message box with an exit message.
        /// </summary>
        /// <param name="errorMessage">The exit message.</param>
        private void PresentExitMessage(string errorMessage)
        {
            DebugLog.WriteLine("In PresentExitMessage: {0}", errorMessage);
            // Queued on the dispatcher, so the caller returns true first. Pressing OK on the error
            // then shuts the application down through MultiProjectSupport.
            Dispatcher.BeginInvoke(() => MessageDialog.ShowError(errorMessage, GeneralEditor.OkButton, () => MultiProjectSupport.DoShutdown()));
        }

        /// <summary>
        /// Calls CheckForUpdates when allowed by ApplicationSettings.
        /// </summary>
        private void DoAutoUpdateCheckIfAllowed()
        {
            if (ApplicationSettings.AutoUpdateEnabled)
            {
                CheckForUpdates(false);
            }
        }

        /// <summary>
        /// Check for both software and firmware updates
        /// </summary>
        /// <param name="calledFromMenu">True if the method was called from the menu.</param>
        public void CheckForUpdates(bool calledFromMenu)
        {
            // Both messages start as the error text, and each check replaces its own message only
            // when its latest-version string parses.
            _softwareUpdateMessage = MessagesWarningsErrors.UpdateCheckError;
            _firmwareUpdateMessage = MessagesWarningsErrors.UpdateCheckError;

            // Both checks always run, so both messages are settled before any result is shown.
            bool softwareUpdateAvailable = CheckForSoftwareUpdates();
            bool firmwareUpdateAvailable = CheckForFirmwareUpdates();

            // A menu request always shows a result, even "no updates"; the automatic check only
            // shows one when something is available.
            if (calledFromMenu || softwareUpdateAvailable || firmwareUpdateAvailable)
            {
                ShowAvailableUpdates(softwareUpdateAvailable, firmwareUpdateAvailable);
            }
        }

        /// <summary>
        /// Check for software updates.
        /// </summary>
        private bool CheckForSoftwareUpdates()
        {
            // Software update check
            Version latestSoftwareVersion;
            Version.TryParse(ConfigItems.SoftwareLatestVersion, out latestSoftwareVersion);
            Version currentSoftwareVersion = VersionProvider.Version;
            // If the latest version fails to parse, the error message stays and false is returned.
            // For example, latest "1.2.3" against current 1.2.0 sets the available-update link
            // text and returns true.
            if (latestSoftwareVersion != null)
            {
                _softwareUpdateMessage = MessagesWarningsErrors.UpdateCheckNoUpdatesAvailable;
                if (latestSoftwareVersion > currentSoftwareVersion)
                {
                    _softwareUpdateMessage = MLS.SoftwareUpdateCheckUpdatesAvailableLinkText;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check for firmware updates.
        /// </summary>
        private bool CheckForFirmwareUpdates()
        {
            // Firmware update check
            Version latestFirmwareVersion;
            Version.TryParse(ConfigItems.FirmwareLatestVersion, out latestFirmwareVersion);
            if (latestFirmwareVersion != null)
            {
                _firmwareUpdateMessage = MessagesWarningsErrors.UpdateCheckNoUpdatesAvailable;
                // CurrentFirmwareVersion re-reads the newest firmware file path on each access and
                // throws if that file name yields no valid version.
                if (latestFirmwareVersion > CurrentFirmwareVersion)
                {
                    _firmwareUpdateMessage = MLS.FirmwareUpdateCheckUpdatesAvailableLinkText;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Show which updates can be downloaded.
        /// </summary>
        /// <param name="softwareUpdateAvailable">True if software update is available.</param>
        /// <param name="firmwareUpdateAvailable">True if firmware update is available.</param>
        private void ShowAvailableUpdates(bool softwareUpdateAvailable, bool firmwareUpdateAvailable)
        {            
            // Create result control
            var result = new SoftwareUpdateCheckResultControl();
            string softwareUpdateURL = ConfigItems.SoftwareUpdateURL;
            string firmwareUpdateURL = ConfigItems.FirmwareUpdateURL;

            // An error in either check takes priority, so only the error text is shown even if the
            // other check found an update.
            if (_softwareUpdateMessage.Equals(MessagesWarningsErrors.UpdateCheckError) || _firmwareUpdateMessage.Equals(MessagesWarningsErrors.UpdateCheckError))
            {
                //error case
                result.UpdateCheckResultText = MessagesWarningsErrors.UpdateCheckError;
            }
            else if (softwareUpdateAvailable && firmwareUpdateAvailable)
            {
                // Set the result control properties
                result.UpdateCheckResultText = MLS.UpdateMultipleChecksUpdatesAvailable;
                // The link targets and button texts are set directly on the result control's
                // hyperlink buttons; each button gets the message from its own check.
                result.SoftwareLinkUriString = softwareUpdateURL;
                result._softwareHyperlinkButton.Content = _softwareUpdateMessage;
                result.FirmwareLinkUriString = firmwareUpdateURL;
                result._firmwareHyperlinkButton.Content = _firmwareUpdateMessage;
            }
            else if (softwareUpdateAvailable)
            {
                result.UpdateCheckResultText = MLS.UpdateSingleCheckUpdatesAvailable;
                result.SoftwareLinkUriString = softwareUpdateURL;
                result._softwareHyperlinkButton.Content = _softwareUpdateMessage;
            }
            else if (firmwareUpdateAvailable)
            {
                result.UpdateCheckResultText = MLS.UpdateSingleCheckUpdatesAvailable;
                result.FirmwareLinkUriString = firmwareUpdateURL;
                result._firmwareHyperlinkButton.Content = _firmwareUpdateMessage;
            }
            else
            {
                // No updates were available
                result.UpdateCheckResultText = MessagesWarningsErrors.UpdateCheckNoUpdatesAvailable;
            }
            MessageDialog.ShowMessage(result);
        }

        /// <summary>
        /// Check configuration values and properties to see if it is appropriate to show the "What's New" dialog
        /// </summary>
        /// <returns>True if everything is in order to present the dialog</returns>
        public bool CanShowWhatsNewDialog(bool calledFromMenu)
        {
            // First check to see if we are in a valid state to show such a dialog (basically is the view already showing)
            if (!_canCheckWhatsNewDialog)
            {
                return false;
            }

            bool displayDialog = calledFromMenu;
            if (!calledFromMenu)
            {
                // An automatic request only proceeds while the selected root tab holds the lobby.
                var content = RootViewModel.RootViewSelectedTab.Content as NationalInstruments.X3.X3VI.Design.View.Lobby.Lobby;
                if (content == null)
                {
                    return false;
                }
            
                // An automatic request honours the do-not-show-again preference; a menu request
                // starts as true.
                displayDialog = !PreferencesManager.WhatsNewCheckBoxChecked;
            }

            object value;
            // The configured update version is read as Int16. Zero, a negative value or a bad
            // parse skips the dialog or the version logic. For example, with 3 stored and 4
            // configured, the box is cleared, the dialog is shown and 4 is stored, so the next
            // start respects the box again.
            if (ConfiguredValueUtilities.TryParseUserValueString(ConfigItems.WhatsNewUpdateVersion, DataTypes.BuiltinDataType.Int16, out value))
            {
                short newWhatsNewUpdateVersion = (short)value;
                if (newWhatsNewUpdateVersion <= 0)
                {
                    return false;
                }

                if (newWhatsNewUpdateVersion > PreferencesManager.WhatsNewUpdateVersion)
                {
                    // We dont want any existing "DoNotShowWhatsNewAgainBox" that might be checked to continue to be checked
                    PreferencesManager.WhatsNewCheckBoxChecked = false;
                    displayDialog = true;
                }

                // The configured value is always stored, even when it is lower than the saved one.
                PreferencesManager.WhatsNewUpdateVersion = newWhatsNewUpdateVersion;
            }

            object showForTeacherValue;
            if (ConfiguredValueUtilities.TryParseUserValueString(ConfigItems.WhatsNewShowTeacherOnly, DataTypes.BuiltinDataType.Boolean, out showForTeacherValue))
            {
                bool showForTeacher = (bool)showForTeacherValue;

                // When the teacher-only flag is true and this is not the teacher version, the
                // dialog is suppressed whatever was decided above.
                if (displayDialog && showForTeacher && !ConfigTokens.TeacherVersion)
                {
                    displayDialog = false;
                }
            }
            return displayDialog;
        }

        /// <summary>
        /// Show the "What's New" dialog.
        /// </summary>
        public void ShowWhatsNewDialog()
        {
            // Get Uri from X3Server
            string whatsNewUri = ConfigItems.WhatsNewURL;

            // An empty or missing configured title or check box text falls back to the localized
            // default.
            string whatsNewTitle = (!string.IsNullOrEmpty(ConfigItems.WhatsNewTitle)) ? ConfigItems.WhatsNewTitle : WhatsNewDialog.WhatsNewDefaultTitle;
            string whatsNewCheckBoxText = (!string.IsNullOrEmpty(ConfigItems.WhatsNewDontShowAgainText)) ? ConfigItems.WhatsNewDontShowAgainText : WhatsNewDialog.WhatsNewDefaultDoNotShowAgainText;

            Dispatcher.BeginInvoke(()
                     =>
                {
                    var childWindow = new ToolChildWindow();
                    // The check box starts from the stored preference, so a previous "do not show
                    // again" choice stays visible.
                    var contentWindow = new View.Lobby.WhatsNew(whatsNewUri, whatsNewTitle, whatsNewCheckBoxText, WhatsNewDefaultWidth, WhatsNewDefaultHeight, PreferencesManager.WhatsNewCheckBoxChecked);
                    childWindow.ShowAndInitWindow(contentWindow);
                });
        }

        #endregion Private Methods
    }
}
