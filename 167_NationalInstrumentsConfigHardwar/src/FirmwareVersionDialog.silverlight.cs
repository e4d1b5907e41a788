/*
 * Lets the user choose either a firmware version from a combo box filled from the item's available
 * versions, or a firmware image file picked through a file browser or dropped onto the window.
 * SelectedVersion and SelectedFile exclude each other: setting either to a value clears the other,
 * and every change re-evaluates whether the Begin button is enabled. When the item offers no
 * versions, the combo box is collapsed and ShowFirmwareDialog opens the file browser before
 * showing the window. A drop with no file of an accepted extension shows a tooltip listing the
 * extensions for five seconds. Closing the window, focus changes and left clicks all hide that
 * tooltip.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.Uixml.ObjectModel;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Dialog that provides instruction about using firmware update and selecting a source for the update.
    /// </summary>
    public partial class FirmwareVersionDialog : ChildWindow
    {
        string _selectedVersion;
        FileInfo _file;
        /// <summary>
        /// Created on the first rejected drop and reused for every later one.
        /// </summary>
        ToolTip _fileExtensionWarningPopup;
        /// <summary>
        /// Created alongside the popup on first use and restarted on each rejected drop, so the
        /// five-second countdown starts over.
        /// </summary>
        DispatcherTimer _tooltipTimer;

        /// <summary>
        /// Constructs a new FirmwareVersionDialog.
        /// </summary>
        /// <param name="item">The item being updated.</param>
        public FirmwareVersionDialog(FoundItem item)
        {
            InitializeComponent();
            Item = item;
            SetupControls();
        }
        
        /// <summary>
        /// Gets the item being updated.
        /// </summary>
        public FoundItem Item { get; private set; }
        /// <summary>
        /// Gets the selected firmware version, or null of the user selected a firmware image.
        /// </summary>
        public string SelectedVersion 
        { 
            get
            {
                return _selectedVersion;
            }
            private set
            {
                // The guard skips redundant work, such as the null assigned by the SelectedFile
                // setter when no version is selected.
                if(value != _selectedVersion)
                {
                    _selectedVersion = value;
                    UpdateBeginButton();
                    if(string.IsNullOrEmpty(_selectedVersion))
                    {
                        // Clearing the combo selection raises SelectionChanged, but with no
                        // selected item the handler leaves SelectedVersion alone.
                        VersionsComboBox.SelectedIndex = -1;
                    }
                    else
                    {
                        // Choosing a version discards any chosen file, so at most one of the two
                        // is set.
                        SelectedFile = null;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the selected firmware image or null if the user selected a firmware version.
        /// </summary>
        public FileInfo SelectedFile
        {
            get
            {
                return _file;
            }
            private set
            {
                if(value != _file)
                {
                    _file = value;
                    UpdateBeginButton();
                    if(_file == null)
                    {
                        FileNameBorder.Style = Resources["UnselectedFilenameBorderStyle"] as Style;
                        FileNameTextBlock.Text = null;
                    }
                    else
                    {
                        FileNameBorder.Style = Resources["SelectedFilenameBorderStyle"] as Style;
                        FileNameTextBlock.Text = SelectedFile.Name;
                        // Clearing the version from here also resets the combo box to no
                        // selection.
                        SelectedVersion = null;
                    }
                }
            }
        }

        FileInfo BrowseForFirmwareImage()
        {
            var dialog = new OpenFileDialog();

            var extensions = Item.FirmwareImageExtensions;
            // With no extensions no filter is set, so the browser lists all files.
            if(extensions != null && extensions.Length > 0)
            {
                var extensionFilter = string.Join(", ", extensions);
                var patternFilter = string.Join(";", extensions);
                // For entries "*.bin" and "*.img" the description argument becomes "*.bin, *.img"
                // and the appended pattern "*.bin;*.img", forming the description|pattern pair
                // that OpenFileDialog expects.
                dialog.Filter = string.Format(StringLibrary.FirmwareImageExtensionFilterFmt + "|{1}", extensionFilter, patternFilter);
            }
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen,
            // and false or null yields null.
            if(result.HasValue && result.Value)
            {
                return dialog.File;
            }
            return null;
        }
        /// <summary>
        /// Shows the firmware dialog.
        /// </summary>
        /// <returns>True if the user selected either a firmware version or image, false if the user cancelled.</returns>
        /// <remarks>
        /// If the user has no versions available to select, then firmware images are chosen from
        /// a file browser not the dialog.
        /// </remarks>
        public bool ShowFirmwareDialog()
        {
            // The combo box is collapsed only when SetupControls found no available versions.
            if(VersionsComboBox.Visibility == Visibility.Collapsed)
            {
                SelectedFile = BrowseForFirmwareImage();
                if(SelectedFile == null)
                {
                    return false;
                }
            }
            // ChildWindow.Show returns at once, so true here means the window opened; the user's
            // final choice arrives later through DialogResult.
            Show();
            return true;
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The tooltip is a separate popup and would otherwise stay open after the window
            // closes.
            HideExtensionToolTip();
        }
        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if(e.Key == Key.Escape)
            {
                // Escape goes through Cancel so both selections are cleared before the window
                // closes.
                Cancel();
            }
        }
        /// <inheritdoc/>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            HideExtensionToolTip();
        }
        /// <inheritdoc/>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            HideExtensionToolTip();
        }

        void SetupControls()
        {
            var currentVersion = Item.CurrentFirmwareVersion;
            // A null or empty current version shows the "empty" text instead of a formatted one.
            if(string.IsNullOrEmpty(currentVersion))
            {
                CurrentVersionTextBlock.Text = StringLibrary.FirmwareCurrentVersionEmpty;
            }
            else
            {
                CurrentVersionTextBlock.Text = string.Format(StringLibrary.FirmwareCurrentVersionFmt, currentVersion);
            }

            var versions = Item.AvailableFirmwareVersions;
            if(versions.Count > 0)
            {
                var choices = new ChoiceOptionList();
                foreach(var version in versions)
                {
                    string caption;
                    // The installed version gets a reinstall caption, while its Value stays the
                    // raw version string returned as SelectedVersion.
                    if(version == currentVersion)
                    {
                        caption = string.Format(StringLibrary.FirmwareReinstallOptionFmt, version);
                    }
                    else
                    {
                        caption = version;
                    }
                    choices.Add(
                        new ChoiceOption()
                        {
                            Caption = caption,
                            Value = version,
                        }
                    );
                }
                VersionsComboBox.ItemsSource = choices;
                // Selecting index 0 raises SelectionChanged, which sets SelectedVersion to the
                // first version and enables Begin.
                VersionsComboBox.SelectedIndex = 0;
            }
            else
            {
                VersionsInstructionTextBlock.Visibility = Visibility.Collapsed;
                VersionsComboBox.Visibility = Visibility.Collapsed;

                // With no versions, the file instructions are replaced by wording for the
                // file-only case.
                FileInstructionTextBlock.Text = StringLibrary.FirmwareSelectFileInstructionsNoVersion;
            }
        }
        void UpdateBeginButton()
        {
            var canComplete = !string.IsNullOrEmpty(SelectedVersion) || (SelectedFile != null);
            BeginButton.IsEnabled = canComplete;
        }
        void Complete()
        {
            // Setting DialogResult closes the ChildWindow; with neither selection set nothing
            // happens and the window stays open.
            if(!string.IsNullOrEmpty(SelectedVersion))
            {
                DialogResult = true;
                return;
            }
            if(SelectedFile != null)
            {
                DialogResult = true;
            }
        }
        void Cancel()
        {
            // Both selections are cleared so callers reading them after a cancel see null.
            SelectedFile = null;
            SelectedVersion = null;
            DialogResult = false;
        }

        void VersionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var choice = VersionsComboBox.SelectedItem as ChoiceOption;
            if(choice != null)
            {
                // Each option's Value holds the version string set in SetupControls, so the cast
                // holds.
                SelectedVersion = (string)choice.Value;
            }
        }
        void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var file = BrowseForFirmwareImage();
            // Cancelling the browser here keeps the previous selection, unlike in
            // ShowFirmwareDialog.
            if(file != null)
            {
                SelectedFile = file;
            }
        }
        void ShowExtensionWarning()
        {
            if(_fileExtensionWarningPopup == null)
            {
                _fileExtensionWarningPopup = new ToolTip()
                {
                    Style = (Style)Resources["BubbleToolTipStyle"],
                    Content = string.Join(" ", (Item.FirmwareImageExtensions ?? Enumerable.Empty<string>()).Select(e => e.Substring(1))),
                    Placement = System.Windows.Controls.Primitives.PlacementMode.Top,
                    HorizontalOffset = 8,
                    PlacementTarget = FileNameBorder,
                };
            }
            _fileExtensionWarningPopup.IsOpen = true;
            // The Tick handler stops the timer itself, so each countdown closes the tooltip only
            // once.
            if(_tooltipTimer == null)
            {
                _tooltipTimer = new DispatcherTimer();
                _tooltipTimer.Interval = new TimeSpan(0, 0, 5);
                _tooltipTimer.Tick += (tickSender, tickArgs) =>
                    {
                        _tooltipTimer.Stop();
                        _fileExtensionWarningPopup.IsOpen = false;
                    };
            }
            else
            {
                // Stopping before Start restarts the interval from zero when another rejected drop
                // happens while the tooltip is showing.
                _tooltipTimer.Stop();
            }
            _tooltipTimer.Start();
        }
        void HideExtensionToolTip()
        {
            if(_tooltipTimer != null)
            {
                _tooltipTimer.Stop();
            }
            if(_fileExtensionWarningPopup != null)
            {
                _fileExtensionWarningPopup.IsOpen = false;
            }
        }

        void BeginButton_Click(object sender, RoutedEventArgs e)
        {
            Complete();
        }
        void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        void LayoutRoot_Drop(object sender, DragEventArgs e)
        {
            // Dropped data that is not a file array yields null and falls through to the warning.
            var files = e.Data.GetData(DataFormats.FileDrop) as FileInfo[];
            if(files != null)
            {
                var extensions = Item.FirmwareImageExtensions ?? Enumerable.Empty<string>();
                foreach(var file in files)
                {
                    foreach(var extension in extensions)
                    {
                        // FileInfo.Extension includes the dot, so "*.bin" is compared as ".bin";
                        // the string comparison is ordinal and case-sensitive, and the first
                        // matching file in drop order wins.
                        if(file.Extension == extension.Substring(1))
                        {
                            SelectedFile = file;
                            // Closes the version list in case it was open during the drag.
                            VersionsComboBox.IsDropDownOpen = false;
                            HideExtensionToolTip();
                            return;
                        }
                    }
                }
            }

            // Reached when the drop held no files or none matched an accepted extension.
            ShowExtensionWarning();
        }
    }
}
