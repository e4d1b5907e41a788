/*
 * A templated control that browses folders under My Documents, filters files by the chosen pattern
 * and checks the file name that is typed or picked. OnApplyTemplate fetches the named template
 * parts, wires their events, applies the filter and opens the first folder; until then, setting
 * Filter only stores the value. Every move goes through SetCurrentFolder, which replaces
 * DataContext with a new FolderInfo, so the current folder is always read from DataContext. The
 * dialogs call ValidateName, FullFileName and SaveSettings, and FolderItem calls FileDoubleClicked
 * and NavigateToFolder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;

namespace NationalInstruments.SourceModel.Storage
{
    [TemplatePart(Name = "Part_FileNameBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "Part_NewFolderButton", Type = typeof(PopupButton))]
    [TemplatePart(Name = "Part_NavigateUpButton", Type = typeof(PopupButton))]
    [TemplatePart(Name = "Part_FilterCombo", Type = typeof(ComboBox))]
    [TemplatePart(Name = "Part_FileList", Type = typeof(ListBox))]
    public class MyDocumentsFileControl : Control
    {
        /// <summary>
        /// Raised by FileDoubleClicked once the clicked name is in the file name box.
        /// </summary>
        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries", 
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event EventHandler<EventArgs> FileDoubleClick;

        private string _filter;
        private TextBox _fileNameBox;
        private PopupButton _newFolderButton;
        private PopupButton _navigateUpButton;
        private ComboBox _filterCombo;
        /// <summary>
        /// Patterns run parallel to the combo's descriptions, and the entry at _filterPatternIndex
        /// is the pattern passed to each FolderInfo.
        /// </summary>
        private List<string> _filterPatters;
        private int _filterPatternIndex;
        private ListBox _fileListBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyDocumentsFileControl"/> class.
        /// </summary>
        public MyDocumentsFileControl()
        {
            DefaultStyleKey = typeof(MyDocumentsFileControl);
            // A single "*.*" gives SetCurrentFolder a pattern at index 0 before any Filter is
            // applied.
            _filterPatters = new List<string>() { "*.*" };
            _filterPatternIndex = 0;
        }

        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                // Before the template is applied, UpdateFilter returns at once, and
                // OnApplyTemplate applies the stored value later.
                UpdateFilter();
            }
        }

        /// <summary>
        /// Read only in OnApplyTemplate, so setting it afterwards does not move the control.
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Typing "a.txt" while in "C:\Docs\A" gives "C:\Docs\A\a.txt"; a rooted name comes back
        /// unchanged. Needs the template applied and a FolderInfo in DataContext.
        /// </summary>
        public string FullFileName
        {
            get
            {
                var folderInfo = (FolderInfo)DataContext;
                var fileName = _fileNameBox.Text;
                string currentFileName = string.Empty;
                if (Path.IsPathRooted(fileName))
                {
                    currentFileName = fileName;
                }
                else
                {
                    currentFileName = Path.Combine(folderInfo.FolderPath, fileName);
                }
                return currentFileName;
            }
        }

        /// <summary>
        /// Checks run in order. A failed check shows a message, refocuses the name box and returns
        /// false, except when the user declines to replace a file, which returns false without
        /// refocusing. With saveDialog true a new name is allowed; with false the file must exist.
        /// </summary>
        public bool ValidateName(bool saveDialog)
        {
            string fileName = _fileNameBox.Text;
            if (string.IsNullOrEmpty(fileName))
            {
                NIMessageBox.Show("You must specify a filename");
                _fileNameBox.Focus();
                return false;
            }

            if (fileName.LastIndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                MessageBox.Show("Filename contains invalid characters");
                _fileNameBox.Focus();
                return false;
            }

            // GetFullPath resolves ".." segments, so "..\..\x.txt" typed in a subfolder is checked
            // as the path it really names.
            string fullFileName = Path.GetFullPath(FullFileName);

            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // The trailing separator stops "C:\Docs2\x" from matching "C:\Docs", and it also
            // rejects the My Documents folder itself.
            string myDocumentsRoot = myDocuments.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Prefix test, case-insensitive, on the normalized combined path; this is what keeps a typed
            // rooted path inside My Documents.
            if (!fullFileName.StartsWith(myDocumentsRoot, StringComparison.OrdinalIgnoreCase))
            {
                NIMessageBox.Show("Selected path must be in My Documents");
                _fileNameBox.Focus();
                return false;
            }

            if (saveDialog)
            {
                if (File.Exists(fullFileName))
                {
                    if (NIMessageBox.Show("The file exists do you want to replace it?", "Save As", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            else if (!File.Exists(fullFileName))
            {
                NIMessageBox.Show("The file does not exist");
                _fileNameBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The template must supply all five named parts with the declared types, because each one
        /// is cast and used here. The filter is applied now because _filterCombo was null before.
        /// The folder opens without taking focus, so the file name box ends up with it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _fileNameBox = (TextBox)GetTemplateChild("Part_FileNameBox");
            _newFolderButton = (PopupButton)GetTemplateChild("Part_NewFolderButton");
            _navigateUpButton = (PopupButton)GetTemplateChild("Part_NavigateUpButton");
            _filterCombo = (ComboBox)GetTemplateChild("Part_FilterCombo");
            _fileListBox = (ListBox)GetTemplateChild("Part_FileList");

            _navigateUpButton.Click += HandleNavigateUp;
            _newFolderButton.Click += HandleNewFolder;
            _fileListBox.SelectionChanged += HandleFileListBoxSelectionChanged;
            _fileListBox.KeyDown += HandleFileListBoxKeyDown;
            _filterCombo.SelectionChanged += HandleFilterComboSelectionChanged;
            UpdateFilter();
            if (!string.IsNullOrEmpty(InitialDirectory))
            {
                SetCurrentFolder(InitialDirectory, false);
            }
            else
            {
                SetCurrentFolder(FileStorageManager.DefaultInitialDirectory, false);
            }
            _fileNameBox.Focus();
        }

        /// <summary>
        /// Reloads the current folder with the newly chosen pattern.
        /// </summary>
        private void HandleFilterComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _filterPatternIndex = _filterCombo.SelectedIndex;
            var folderInfo = (FolderInfo)DataContext;
            if (folderInfo != null)
            {
                SetCurrentFolder(folderInfo.FolderPath);
            }
        }

        /// <summary>
        /// Enter or Space opens a selected folder and is marked handled even when a file or nothing
        /// is selected; Backspace goes up one level.
        /// </summary>
        private void HandleFileListBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Space)
            {
                var item = _fileListBox.SelectedItem as FolderItemInfo;
                if (item != null)
                {
                    if (!item.IsFile)
                    {
                        NavigateToFolder(item.Name);
                    }
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Back)
            {
                NavigateUp();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only a file fills the name box; choosing a folder leaves the typed name alone.
        /// </summary>
        private void HandleFileListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_fileListBox.SelectedItem != null)
            {
                var item = (FolderItemInfo)_fileListBox.SelectedItem;
                if (item.IsFile)
                {
                    SelectFile(item.Name);
                }
            }
        }

        /// <summary>
        /// No-op while Filter is empty or before the template is applied; combo items are replaced,
        /// not added.
        /// </summary>
        private void UpdateFilter()
        {
            if (string.IsNullOrEmpty(_filter))
            {
                return;
            }

            if (_filterCombo == null)
            {
                return;
            }

            // Filter
            string[] filterElements = _filter.Split('|');
            // Descriptions are taken starting at element 0 and patterns starting at element 1,
            // with a stride argument of 2.
            var filterDescriptions = filterElements.Step(0, filterElements.Length - 1, 2);
            _filterPatters = new List<string>(filterElements.Step(1, filterElements.Length - 1, 2));
            // Clear empties the selection. If the handler stayed attached, it would store
            // SelectedIndex -1 and index the pattern list with it.
            _filterCombo.SelectionChanged -= HandleFilterComboSelectionChanged;
            _filterCombo.Items.Clear();
            _filterCombo.SelectionChanged += HandleFilterComboSelectionChanged;
            foreach (var filterDescription in filterDescriptions)
            {
                _filterCombo.Items.Add(filterDescription);
            }

            if (filterDescriptions.Count() > 0)
            {
                // This raises the reattached handler, so an open folder may be reloaded both there
                // and below.
                _filterCombo.SelectedIndex = 0;
            }

            _filterPatternIndex = 0;

            // Update filelist
            var folderInfo = (FolderInfo)DataContext;
            if (folderInfo != null)
            {
                SetCurrentFolder(folderInfo.FolderPath);
            }
        }

        internal void SelectFile(string file)
        {
            _fileNameBox.Text = file;
        }

        internal void FileDoubleClicked(string file)
        {
            SelectFile(file);
            if (FileDoubleClick != null)
            {
                FileDoubleClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// The name is taken relative to the current folder.
        /// </summary>
        internal void NavigateToFolder(string p)
        {
            var folderInfo = (FolderInfo)DataContext;
            SetCurrentFolder(Path.Combine(folderInfo.FolderPath, p));
        }

        private void HandleNewFolder(object sender, RoutedEventArgs e)
        {
            var current = (FolderInfo)DataContext;
            var dialog = new NewFolderDialog(current.FolderPath);
            // Runs when the dialog closes; unless it was canceled, the folder captured when the
            // dialog opened is reloaded so the new subfolder shows.
            dialog.ShowModal(this, (w, _) =>
                {
                    if (!dialog.Canceled)
                    {
                        SetCurrentFolder(current.FolderPath);
                    }
                }, null);
        }

        private void HandleNavigateUp(object sender, RoutedEventArgs e)
        {
            NavigateUp();
        }

        /// <summary>
        /// Stops at My Documents by exact, case-sensitive string equality. Cutting the last name
        /// and the trailing separators turns "C:\Docs\A\B" into "C:\Docs\A".
        /// </summary>
        private void NavigateUp()
        {
            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var folderInfo = (FolderInfo)DataContext;
            if (folderInfo.FolderPath != myDocuments)
            {
                var folderName = Path.GetFileName(folderInfo.FolderPath);
                var newPath = folderInfo.FolderPath.Substring(0, folderInfo.FolderPath.Length - folderName.Length);
                newPath = newPath.TrimEnd(Path.GetInvalidPathChars());
                newPath = newPath.TrimEnd(Path.DirectorySeparatorChar);
                newPath = newPath.TrimEnd(Path.AltDirectorySeparatorChar);
                SetCurrentFolder(newPath);
            }
        }

        private void SetCurrentFolder(string path)
        {
            SetCurrentFolder(path, true);
        }

        /// <summary>
        /// A missing folder is reported and replaced by its nearest existing ancestor; once
        /// GetDirectoryName returns null past the root, My Documents is used. The up button is
        /// disabled only when the result equals the My Documents path.
        /// </summary>
        private void SetCurrentFolder(string path, bool takeFocus)
        {
            string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (!Directory.Exists(path))
            {
                NIMessageBox.Show("The folder no longer exists.", "Error", MessageBoxButton.OK);

                while (path != null && !Directory.Exists(path))
                {
                    path = Path.GetDirectoryName(path);
                }

                if (path == null)
                {
                    path = myDocuments;
                }
            }

            _navigateUpButton.IsEnabled = path != myDocuments;

            // Each call builds a new FolderInfo, which lists the folder straight away with the
            // selected pattern.
            DataContext = new FolderInfo(path, _filterPatters[_filterPatternIndex]);

            if (_fileListBox.Items.Count > 0)
            {
                _fileListBox.SelectedIndex = 0;
            }

            if (takeFocus)
            {
                // Focus is queued on the dispatcher, so it runs after the current work completes.
                Dispatcher.BeginInvoke(() =>
                    {
                        _fileListBox.Focus();
                    });
            }
        }

        /// <summary>
        /// When no folder has been opened yet, nothing is stored.
        /// </summary>
        internal void SaveSettings()
        {
            var folder = DataContext as FolderInfo;
            if (folder != null)
            {
                FileStorageManager.LastDefaultInitialDirectory = folder.FolderPath;
            }
        }
    }
}
