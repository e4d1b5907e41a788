/*
 * Lets the user choose firmware for a FoundItem, either one of the item's available versions from
 * a combo box or an image file picked by browsing or by drag and drop. The SelectedVersion and
 * SelectedFile setters clear each other, so at most one is set at a time, and each change
 * re-evaluates whether Begin is enabled. The constructor fills the controls from the item, then
 * the caller uses ShowFirmwareDialog and reads the two properties after it returns. The browse
 * dialog starts in a firmware folder found through the registry and narrowed by the item's
 * properties.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Internal.Uixml.ObjectModel;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;


namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Interaction logic for FirmwareVersionDialog.xaml
    /// </summary>
    public partial class FirmwareVersionDialog : Window
    {
        /// <summary>
        /// Backing field for SelectedVersion; null or empty means no version is chosen.
        /// </summary>
        private string _selectedVersion = null;
        private FileInfo _file = null;
        private ToolTip _fileExtensionWarningPopup = null;
        /// <summary>
        /// Created on first use by ShowExtensionWarning and shared with HideExtensionToolTip, which
        /// only stops it.
        /// </summary>
        private DispatcherTimer _tooltipTimer = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareVersionDialog"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public FirmwareVersionDialog(FoundItem item)
        {
            InitializeComponent();
            this.Item = item;
            // SetupControls reads the version list from Item, so Item must be assigned before this
            // call.
            this.SetupControls();
        }

        /// <summary>
        /// Gets the item being updated.
        /// </summary>
        /// <value>The item.</value>
        public FoundItem Item
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the selected version.
        /// </summary>
        /// <value>The selected version.</value>
        public string SelectedVersion
        {
            get
            {
                return _selectedVersion;
            }
            private set
            {
                // The equality guard ends the chain between the two setters: setting a file sets
                // the version to null, and setting the version to null again does nothing.
                if (value != _selectedVersion)
                {
                    _selectedVersion = value;

                    this.UpdateBeginButton();
                    if (string.IsNullOrEmpty(_selectedVersion))
                    {
                        // Clearing the combo box raises SelectionChanged with no selected item,
                        // which the handler ignores, so this causes no loop.
                        this.VersionsComboBox.SelectedIndex = -1;
                    }
                    else
                    {
                        // Choosing a version discards any chosen file, which keeps the two choices
                        // exclusive.
                        this.SelectedFile = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected file.
        /// </summary>
        /// <value>The selected file.</value>
        public FileInfo SelectedFile
        {
            get
            {
                return _file;
            }
            private set
            {
                if (value != _file)
                {
                    _file = value;

                    this.UpdateBeginButton();
                    if (_file == null)
                    {
                        this.FileNameBorder.Style = this.Resources["UnselectedFilenameBorderStyle"] as Style;
                        this.FileNameTextBlock.Text = null;
                    }
                    else
                    {
                        this.FileNameBorder.Style = this.Resources["SelectedFilenameBorderStyle"] as Style;
                        this.FileNameTextBlock.Text = this.SelectedFile.Name;
                        // Choosing a file discards any chosen version; that setter also clears the
                        // combo box selection.
                        this.SelectedVersion = null;
                    }
                }
            }
        }

        private FileInfo BrowseForFirmwareImage()
        {
            var ofd = new OpenFileDialog();
            ofd.InitialDirectory = this.GetDeviceFirmwareDirectory();
            // With no extensions the dialog gets no filter. Otherwise the caption list is
            // comma-joined for the format string's first argument and the patterns are
            // semicolon-joined after the appended "|". For example, extensions {a, b} give "a, b"
            // and "a;b".
            var extensions = this.Item.FirmwareImageExtensions;
            if (extensions != null && extensions.Length > 0)
            {
                var extensionListCaption = string.Join(", ", extensions);
                var extensionListFilter = string.Join(";", extensions);
                ofd.Filter = string.Format(CultureInfo.CurrentCulture, StringLibrary.FirmwareImageExtensionFilterFmt + "|{1}", extensionListCaption, extensionListFilter);
            }
            var result = ofd.ShowDialog();
            // ShowDialog returns a nullable bool, so both false and null (the dialog was
            // dismissed) yield null here.
            if (result == true)
            {
                return new FileInfo(ofd.FileName);
            }
            else
            {
                return null;
            }
        }

        private string GetDeviceFirmwareDirectory()
        {
            string path;
            // Reads the 32-bit registry view explicitly, whatever the bitness of the process.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey key = baseKey.OpenSubKey("Software\\National Instruments\\Common\\Installer"))
            {
                if (key == null)
                {
                    return string.Empty;
                }
                path = key.GetValue("NISHAREDDIR") as string;
            }
            // A missing or non-string registry value leaves path null, which Directory.Exists
            // reports as absent, so the method returns an empty string.
            if (!Directory.Exists(path))
            {
                return string.Empty;
            }
            // Without a Firmware subfolder, the shared directory itself is the starting folder.
            if (!this.AppendIfValidDirectory(ref path, "Firmware"))
            {
                return path;
            }
            // Each level is appended only if that folder exists, and deeper levels are tried only
            // after the previous one succeeded. The result is the deepest existing folder on the
            // path: class, then model; or category, then bus type, then model.
            if (this.Item.Bag.ContainsProperty(AttributeTag.SystemDeviceClass))
            {
                string deviceClass = (string)this.Item.Bag[AttributeTag.SystemDeviceClass];
                if (this.AppendIfValidDirectory(ref path, deviceClass))
                {
                    if (this.Item.Bag.ContainsProperty(AttributeTag.ModelNumber))
                    {
                        var modelNumber = (int)this.Item.Bag[AttributeTag.ModelNumber];
                        // The model number is written as four uppercase hex digits, so 6699
                        // becomes "1A2B".
                        this.AppendIfValidDirectory(ref path, modelNumber.ToString("X4"));
                    }
                }
            }
            else if (this.Item.Bag.ContainsProperty(AttributeTag.FirmwareDeviceCategory))
            {
                string firmwareDeviceCategory = (string)this.Item.Bag[AttributeTag.FirmwareDeviceCategory];
                if (this.AppendIfValidDirectory(ref path, firmwareDeviceCategory))
                {
                    if (this.Item.Bag.ContainsProperty(AttributeTag.ConnectsToBusType) &&
                        this.Item.Bag.ContainsProperty(AttributeTag.ModelNumber))
                    {
                        var connectsToBusType = (int)this.Item.Bag[AttributeTag.ConnectsToBusType];
                        // The bus type is written as two hex digits, so 5 becomes "05".
                        if (this.AppendIfValidDirectory(ref path, connectsToBusType.ToString("X2")))
                        {
                            var modelNumber = (int)this.Item.Bag[AttributeTag.ModelNumber];
                            this.AppendIfValidDirectory(ref path, modelNumber.ToString("X4"));
                        }
                    }
                }
            }
            return path;
        }

        // If 'subDir' is a direct subdirectory of 'currentPath' then 'currentPath' will be updated to the
        // full path to 'subDir'.  If it is not, 'currentPath' will not be changed.  Returns whether
        // currentPath was updated.
        private bool AppendIfValidDirectory(ref string currentPath, string subDir)
        {
            // A null or empty subDir leaves currentPath unchanged and reports false.
            if (!string.IsNullOrEmpty(subDir))
            {
                var candidate = Path.Combine(currentPath, subDir);
                if (Directory.Exists(candidate))
                {
                    currentPath = candidate;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when there are no versions and the user cancels the initial file
        /// browser. Otherwise it returns true whether the dialog ends with Begin or Cancel, so
        /// callers must inspect SelectedVersion and SelectedFile, which Cancel clears.
        /// </summary>
        public bool ShowFirmwareDialog()
        {
            // The combo box is collapsed only when SetupControls found no versions. A file is then
            // the only possible choice, so the browser opens before the window appears.
            if (this.VersionsComboBox.Visibility == Visibility.Collapsed)
            {
                SelectedFile = this.BrowseForFirmwareImage();
                if (SelectedFile == null)
                {
                    return false;
                }
            }
            ResizeMode = ResizeMode.NoResize;
            ShowDialog();
            return true;
        }
        /// <summary>
        /// Closes the warning bubble and stops its timer so the popup does not outlive the window.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this.HideExtensionToolTip();
        }

        /// <summary>
        /// Escape cancels the dialog the same way the Cancel button does.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Escape)
            {
                this.Cancel();
            }
        }

        /// <summary>
        /// Any focus change or left click dismisses a showing extension warning before its timer
        /// runs out.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            this.HideExtensionToolTip();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            this.HideExtensionToolTip();
        }

        private void SetupControls()
        {
            string currentVersion = Item.CurrentFirmwareVersion;
            if (string.IsNullOrEmpty(currentVersion))
            {
                this.CurrentVersionTextBlock.Text = StringLibrary.FirmwareCurrentVersionEmpty;
            }
            else
            {
                this.CurrentVersionTextBlock.Text = string.Format(CultureInfo.CurrentCulture, StringLibrary.FirmwareCurrentVersionFmt, currentVersion);
            }
            // Each version becomes a ChoiceOption whose Value is the raw version string and whose
            // Caption is what the list shows.
            ICollection<string> versions = Item.AvailableFirmwareVersions;
            if (versions.Count > 0)
            {
                var choiceOptions = new ChoiceOptionList();
                foreach (string version in versions)
                {
                    string captionStr;
                    // The version equal to the installed one gets the reinstall caption; the
                    // others show just the version text.
                    if (version == currentVersion)
                    {
                        captionStr = string.Format(CultureInfo.CurrentCulture, StringLibrary.FirmwareReinstallOptionFmt, version);
                    }
                    else
                    {
                        captionStr = version;
                    }

                    choiceOptions.Add(new ChoiceOption()
                        {
                            Caption = captionStr,
                            Value = version
                        });
                }
                this.VersionsComboBox.ItemsSource = choiceOptions;
                // Moving the selection from -1 to 0 raises SelectionChanged, which sets
                // SelectedVersion to the first entry and enables Begin.
                this.VersionsComboBox.SelectedIndex = 0;
            }
            else
            {
                // With no versions, the version controls are hidden and the file instruction text
                // is swapped for the file-only wording.
                this.VersionsInstructionTextBlock.Visibility = Visibility.Collapsed;
                this.VersionsComboBox.Visibility = Visibility.Collapsed;
                this.FileInstructionTextBlock.Text = StringLibrary.FirmwareSelectFileInstructionsNoVersion;
            }
        }

        private void UpdateBeginButton()
        {
            // Begin is enabled while either a non-empty version or a file is selected.
            bool isEnabled = ((!string.IsNullOrEmpty(this.SelectedVersion)) || SelectedFile != null);
            this.BeginButton.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Setting DialogResult closes the modal window; with neither choice set the window stays
        /// open.
        /// </summary>
        private void Complete()
        {
            if (!string.IsNullOrEmpty(this.SelectedVersion))
            {
                this.DialogResult = true;
            }
            else if (SelectedFile != null)
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Both selections are cleared before closing so a canceled dialog reports no choice.
        /// </summary>
        private void Cancel()
        {
            this.SelectedFile = null;
            this.SelectedVersion = null;
            this.DialogResult = false;
        }

        private void VersionsComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A null item, for example after the selection index is reset to -1, leaves
            // SelectedVersion unchanged.
            ChoiceOption item = this.VersionsComboBox.SelectedItem as ChoiceOption;
            if (item != null)
            {
                this.SelectedVersion = (string)(item.Value);
            }
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var file = this.BrowseForFirmwareImage();
            if (file != null)
            {
                this.SelectedFile = file;
            }
        }

        /// <summary>
        /// The bubble lists each extension with its first character removed, separated by spaces.
        /// It is built once and reused on later warnings.
        /// </summary>
        private void ShowExtensionWarning()
        {
            if (_fileExtensionWarningPopup == null)
            {
                _fileExtensionWarningPopup = new ToolTip()
                {
                    Style = (Style)this.Resources["BubbleToolTipStyle"],
                    Content = string.Join(" ", from e in Item.FirmwareImageExtensions ?? Enumerable.Empty<string>()
                                               select e.Substring(1)),
                    Placement = PlacementMode.Top,
                    HorizontalOffset = 8,
                    PlacementTarget = this.FileNameBorder
                };
            }
            _fileExtensionWarningPopup.IsOpen = true;

            if (_tooltipTimer == null)
            {
                _tooltipTimer = new System.Windows.Threading.DispatcherTimer();
                // The interval is five seconds; the Tick handler stops the timer so the bubble
                // closes once per showing.
                _tooltipTimer.Interval = new TimeSpan(0, 0, 5);
                _tooltipTimer.Tick += (tickSender, tickArgs) =>
                    {
                        _tooltipTimer.Stop();
                        _fileExtensionWarningPopup.IsOpen = false;
                    };
            }
            else
            {
                // Stopping and then restarting the running timer gives every new warning a full
                // five seconds.
                _tooltipTimer.Stop();
            }
            _tooltipTimer.Start();
        }

        private void HideExtensionToolTip()
        {
            if (_tooltipTimer != null)
            {
                _tooltipTimer.Stop();
            }
            if (_fileExtensionWarningPopup != null)
            {
                _fileExtensionWarningPopup.IsOpen = false;
            }
        }

        private void BeginButton_Click(object sender, RoutedEventArgs e)
        {
            this.Complete();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cancel();
        }

        private void LayoutRoot_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // The data is null when the drop does not carry files; that path falls through to the
            // warning.
            var paths = e.Data.GetData(System.Windows.DataFormats.FileDrop) as string[];
            if (paths != null)
            {
                var files = paths.Select(p => new FileInfo(p)).ToArray();
                var extensions = Item.FirmwareImageExtensions ?? Enumerable.Empty<string>();
                // The first dropped file whose Extension equals a configured extension minus its
                // first character is selected, and the remaining files are ignored. If no file
                // matches, the extension warning is shown.
                foreach (FileInfo fileInfo in files)
                {
                    foreach (string extension in extensions)
                    {
                        if (fileInfo.Extension == extension.Substring(1))
                        {
                            SelectedFile = fileInfo;
                            // Closes the version list's dropdown in case it was open while the
                            // file was dragged in.
                            this.VersionsComboBox.IsDropDownOpen = false;
                            HideExtensionToolTip();
                            return;
                        }
                    }
                }
            }
            ShowExtensionWarning();
        }
    }
}
