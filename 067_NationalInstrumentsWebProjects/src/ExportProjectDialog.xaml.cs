/*
 * Prepares a project as a ZIP file and lets the user save it to disk. Initialize first tries to
 * read an existing Project.zip item from the provider; only if that read reports an error does it
 * ask the provider to build one with ExportToZipAsync. Both paths end in OnGotProjectZip, which
 * replaces the building panel with either an error panel or a finished panel. It keeps the archive
 * as a stream or as a byte array. Saving then writes whichever was kept to a file the user picks.
 */
namespace NationalInstruments.Web.Projects
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using NationalInstruments.Core;
    using NationalInstruments.Core.Platform;
    using NationalInstruments.Web.StorageServices.Project;

    /// <summary>
    /// Interaction logic for ExportProjectDialog.xaml
    /// </summary>
    public partial class ExportProjectDialog : BaseWindow
    {
        /// <summary>
        /// Filled by composition; it must be set before an export error arrives, since
        /// OnGotProjectZip calls it directly.
        /// </summary>
        [Import]
        public WebProjectErrorHelper ErrorHelper
        {
            get;
            set;
        }

        private IProjectProvider _provider;
        /// <summary>
        /// After a successful load exactly one of these two is set: the stream when Project.zip
        /// already existed, the bytes when it was exported.
        /// </summary>
        private byte[] _zipBytes;
        private Stream _zipStream;

        /// <summary>
        /// Initializes a new <see cref="ExportProjectDialog"/>
        /// </summary>
        public ExportProjectDialog()
        {
            InitializeComponent();
            this.Closing += OnClosing;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            _progressBar.IsIndeterminate = false;
        }

        /// <summary>
        /// Initializes the dialog with the project to export.
        /// </summary>
        public void Initialize(IProjectProvider provider)
        {
            _provider = provider;

            // Subscribing before the read starts keeps a completion raised during ReadItemAsync
            // from being missed.
            _provider.ReadItemCompleted += _provider_ReadItemCompleted;

            _provider.ReadItemAsync("Project.zip");
        }

        private void _provider_ReadItemCompleted(object sender, ReadItemCompletedEventArgs e)
        {
            if (e.Error == null) // this means a Project.zip already exists
            {
                OnGotProjectZip(e.Stream, null, null);
            }
            else
            {
                // The export handler is attached only on this fallback path, so this dialog never
                // asks for an export when Project.zip can be read.
                _provider.ExportToZipCompleted += _provider_ExportToZipCompleted;

                _provider.ExportToZipAsync();
            }
        }

        private void _provider_ExportToZipCompleted(object sender, ExportToZipCompletedEventArgs e)
        {
            OnGotProjectZip(null, e.GetZip(), e.Error);
        }

        private void OnGotProjectZip(Stream zipStream, byte[] zipBytes, Exception error)
        {
            _buildingPanel.Visibility = Visibility.Collapsed;
            _progressBar.IsIndeterminate = false;

            if (error != null)
            {
                _errorPanel.Visibility = Visibility.Visible;
                _errorPanel.DataContext = ErrorHelper.GetErrorMessage(error);
            }
            else
            {
                _zipStream = zipStream;
                _zipBytes = zipBytes;
                _finishedPanel.Visibility = Visibility.Visible;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void SaveProjectAndClose()
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "ZIP File (*.zip)|*.zip";
            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen,
            // so cancelling does nothing.
            if (dialog.ShowDialog() == true)
            {
                // The window closes before the write, so save errors appear in a message box
                // rather than in this dialog.
                Close();

                // DirectoryNotFoundException derives from IOException, so it has to be caught
                // first; both show the same message, and other exception types are not caught
                // here.
                try
                {
                    using (Stream destinationStream = dialog.OpenFile())
                    {
                        if (_zipStream != null) 
                            _zipStream.CopyTo(destinationStream);
                        else
                            destinationStream.Write(_zipBytes, 0, _zipBytes.Length);
                    }
                }
                    
                catch (DirectoryNotFoundException ex)
                {
                    NIMessageBox.Show(ex.Message, "Error Saving File", MessageBoxButton.OK);
                }
                catch (IOException ex)
                {
                    NIMessageBox.Show(ex.Message, "Error Saving File", MessageBoxButton.OK);
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnSave(object sender, RoutedEventArgs e)
        {
            SaveProjectAndClose();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
