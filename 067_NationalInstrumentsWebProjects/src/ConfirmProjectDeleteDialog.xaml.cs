/*
 * Shows a confirmation window for deleting a project and, while it is open, lists the project's
 * items so the user can see what will be removed. The constructor asks the project provider for
 * its items. The completion handler either lists their ids directly or, when the only item is
 * Project.zip, reads that archive and lists the file names inside it. In both cases the list is
 * sorted, and the project's root item, if present, is moved to the top. Pressing Enter or the
 * delete button sets DialogOK and closes the window, which is how the caller learns the choice.
 */
namespace NationalInstruments.Web.Projects
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using NationalInstruments.Core;
    using NationalInstruments.Core.Platform;
    using NationalInstruments.SourceModel.Storage;
    using NationalInstruments.Web.StorageServices;
    using NationalInstruments.Web.StorageServices.Project;

    /// <summary>
    /// Interaction logic for ConfirmProjectDeleteDialog.xaml
    /// </summary>
    public partial class ConfirmProjectDeleteDialog : BaseWindow
    {
        private readonly IProjectProvider _projectProvider;
        private readonly ProjectMetadata _projectMetadata;
        /// <summary>
        /// Used only to create the ZipStorageManager that reads the file names inside Project.zip.
        /// </summary>
        private readonly Composition.ICompositionHost _host;

        /// <summary>
        /// Whether the OK button was pressed by the user.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK", Justification = "TODO")]
        public bool DialogOK
        {
            // Set to true only by OnDelete; closing the window any other way leaves it false.
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new <see cref="ConfirmProjectDeleteDialog"/>
        /// </summary>
        public ConfirmProjectDeleteDialog(Composition.ICompositionHost host, IProjectProvider projectProvider, ProjectMetadata metadata)
        {
            InitializeComponent();
            base.KeyUp += ConfirmProjectDeleteDialog_KeyUp;
            _host = host;
            _projectProvider = projectProvider;
            _projectMetadata = metadata;
            // Appends the project name to whatever title the window already has.
            base.Title += metadata.ProjectName;
            // Subscribing before the request starts keeps a completion raised during GetItemsAsync
            // from being missed.
            _projectProvider.GetItemsCompleted += _projectProvider_GetItemsCompleted;
            _projectProvider.GetItemsAsync();
            base.Closing += OnClosing;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Stops the indeterminate animation when the window closes before the item list has
            // loaded.
            _progressBar.IsIndeterminate = false;
        }

        private void ConfirmProjectDeleteDialog_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                OnDelete(this, e);
            }
        }

        private void ShowItemPanel()
        {
            _loadingPanel.Visibility = Visibility.Collapsed;
            _progressBar.IsIndeterminate = false;
            _projectItemsPanel.Visibility = Visibility.Visible;
        }

        private void _projectProvider_GetItemsCompleted(object sender, GetItemsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                var fileNames = e.GetItems().OrderBy(metadata => metadata.Id).Select(metadata => metadata.Id).ToList();

                // A project stored as a single archive is listed by its contents rather than by
                // the one archive name.
                if (fileNames.Count == 1 && fileNames[0] == "Project.zip")
                {
                    _projectProvider.ReadItemAsync("Project.zip", args =>
                    {
                        // Runs whatever the outcome of the read; on a read error the panel is
                        // shown with an empty list.
                        ShowItemPanel();
                        if (args.Error == null)
                        {
                            var zipManager = _host.CreateInstance<ZipStorageManager>();
                            zipManager.SetZipStorage(args.Stream);
                            args.Stream.Dispose();
                            // ToList copies the names before the manager is disposed on the next
                            // line, so the list no longer depends on it.
                            var names = zipManager.Filenames.ToList();
                            zipManager.Dispose();

                            names.Sort();
                            // Example: sorted names a, b, Main with root item Main become Main, a,
                            // b; if the root item is absent the sorted order is kept.
                            if (names.Contains(_projectMetadata.RootItem))
                            {
                                names.Remove(_projectMetadata.RootItem);
                                names.Insert(0, _projectMetadata.RootItem);
                            }

                            _projectItems.ItemsSource = names;
                        }
                    });
                }
                else
                {
                    ShowItemPanel();

                    if (fileNames.Contains(_projectMetadata.RootItem))
                    {
                        fileNames.Remove(_projectMetadata.RootItem);
                        fileNames.Insert(0, _projectMetadata.RootItem);
                    }

                    _projectItems.ItemsSource = fileNames;
                }
            }
            else
            {
                // A failed listing still reveals the item panel, just without any items.
                ShowItemPanel();
            }
        }

        private void OnDelete(object sender, RoutedEventArgs e)
        {
            DialogOK = true;
            Close();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Closes without touching DialogOK, so the caller reads false.
            Close();
        }
    }
}
