using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using System.Globalization;
using Microsoft.Win32;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a dialog box that allows the user to specify a firmware file for selection.
    /// </summary>
    internal partial class ConfirmFirmwareFileDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmFirmwareFileDialog"/> class.
        /// </summary>
        /// <param name="discoveryContent">The discovery content.</param>
        /// <param name="initialPath">The initial path of the firmware file to confirm/browse for.</param>
        /// <param name="filters">The filters used to create the file dialog.</param>
        public ConfirmFirmwareFileDialog(ISystemModelContent discoveryContent, string initialPath, IEnumerable<FileDialogFilter> filters)
        {
            InitializeComponent();

            // The dialog binds to itself so that the XAML can show CurrentVersionText. The
            // property is set only once in this constructor and raises no change notification.
            DataContext = this;
            _pathSelector.FormattedPath = initialPath;
            _pathSelector.Filters.AddRange(filters);

            // A missing or empty alias falls back to the generic caption, not to a title with an
            // empty name.
            discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string alias);
            Title = string.IsNullOrEmpty(alias)
                ? LocalizedStrings.FirmwareCommands_UpdateFirmwareMessageCaption
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareDialog_UpdateFirmwareTitle, alias);

            // A missing or empty version shows the unknown-version message.
            discoveryContent.TryGetValue(DiscoverySymbols.FirmwareVersion, out string version);
            CurrentVersionText = string.IsNullOrEmpty(version)
                ? LocalizedStrings.FirmwareDialog_VersionUnknownMessage
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareDialog_CurrentVersionText, version);
        }

        /// <summary>
        /// Gets the path to the firmware file.
        /// </summary>
        public string Path => _pathSelector.FormattedPath;
        
        /// <summary>
        /// Gets the text to be displayed on the dialog, which includes the current firmware version of the device.
        /// </summary>
        public string CurrentVersionText { get; }
        
        /// <summary>
        /// Shows Dialog.
        /// </summary>
        /// <param name="ownerWindow">This Dialogs parent Window.</param>
        /// <returns></returns>
        public bool? ShowDialog(Window ownerWindow)
        {
            // Setting the owner first lets CenterOwner place the dialog over that window.
            Owner = ownerWindow;
            return ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult on a modal window already closes it. Callers read Path only when
        /// the result is true.
        /// </summary>
        private void Update_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
