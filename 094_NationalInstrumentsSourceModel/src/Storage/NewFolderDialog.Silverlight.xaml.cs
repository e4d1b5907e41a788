/*
 * Modal dialog that creates one subfolder under the directory given to its constructor. Canceled
 * stays true unless HandleOK creates the folder, and the caller, such as MyDocumentsFileControl,
 * reads it in the close callback to decide whether to reload. Each failed check shows a message,
 * refocuses the name box and leaves the window open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.SourceModel.Storage
{
    public partial class NewFolderDialog : BaseWindow
    {
        private string _rootDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewFolderDialog"/> class.
        /// </summary>
        /// <param name="rootDirectory">The root directory.</param>
        public NewFolderDialog(string rootDirectory)
        {
            _rootDirectory = rootDirectory;
            Canceled = true;
            InitializeComponent();
            Loaded += HandleLoaded;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            _folderNameControl.Focus();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public bool Canceled { get; private set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public string FolderName { get; private set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Wereportingexceptionintototheuser")]
        private void HandleOK(object sender, RoutedEventArgs e)
        {
            var folderName = _folderNameControl.Text;
            if (string.IsNullOrEmpty(folderName))
            {
                NIMessageBox.Show("Please enter a new directory name");
                _folderNameControl.Focus();
                return;
            }
            // The invalid path characters do not include directory separators, so a name like
            // "a\b" passes, and CreateDirectory then creates every missing level.
            if (folderName.LastIndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                NIMessageBox.Show("Directory contains invalid characters");
                _folderNameControl.Focus();
                return;
            }

            string fullFolderName = Path.Combine(_rootDirectory, folderName);
            // An existing folder counts as a failure, so Canceled stays true and the caller does
            // not reload.
            if (Directory.Exists(fullFolderName))
            {
                NIMessageBox.Show("The specified directory already exists");
                _folderNameControl.Focus();
                return;
            }

            // Any exception from CreateDirectory, such as a permission or path error, is shown
            // with its message instead of passing up.
            try
            {
                Directory.CreateDirectory(fullFolderName);
            }
            catch (Exception ex)
            {
                NIMessageBox.Show("Directory creation failed: " + ex.Message);
                _folderNameControl.Focus();
                return;
            }

            // FolderName holds the name as typed, relative to the root directory, not the full
            // path.
            FolderName = folderName;
            Canceled = false;
            this.Close();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void HandleCancel(object sender, RoutedEventArgs e)
        {
            Canceled = true;
            Close();
        }
    }
}
