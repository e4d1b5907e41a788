/*
 * Shows a modal dialog for picking packages to import, either from the installed packages list or
 * from a browsed .niaddon file. Each chosen package URI or file storage name is handed to the
 * caller's import function. In that function, imports from the list are awaited one at a time
 * before the window closes. The installed list is filled lazily when the list box loads, by asking
 * the project host's IPackageLocator for packages in every search location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for PackageReferencesSelectorControl.xaml
    /// </summary>
    public partial class PackageReferencesSelectorControl : UserControl
    {
        /// <summary>
        /// Supplies the host, for the package locator and dispatcher, and the storage manager used
        /// by the file prompt.
        /// </summary>
        private readonly Project _project;
        /// <summary>
        /// Caller-supplied import callback; it receives a package URI or storage name and is
        /// awaited per package.
        /// </summary>
        private readonly Func<string, System.Threading.Tasks.Task> _onImportAction;

        private readonly DocumentEditSite _editSite;

        /// <summary>
        /// Builds the control and a fixed-size window around it, then blocks in ShowDialog until
        /// the window closes.
        /// </summary>
        public static void ShowPackageSelectorInNewWindow(string title, DocumentEditSite documentEditSite, Project project, Func<string, System.Threading.Tasks.Task> onImportFunc)
    {
            var packageSelectorControl = new PackageReferencesSelectorControl(project, documentEditSite, onImportFunc);
            var selectWindow = new BaseWindow
            {
                Title = title,
                Content = packageSelectorControl,
                MaxWidth = 500,
                MaxHeight = 500,
                ResizeMode = ResizeMode.NoResize
            };

            // Positioning waits for Loaded because ActualWidth and ActualHeight are only known
            // after layout.
            selectWindow.Loaded += PopupWindow_Loaded;
            selectWindow.ShowDialog();
        }

        private static void PopupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var window = (Window)sender;
            var parentWindow = Application.Current.MainWindow;
            // Centers horizontally on the main window, e.g. parent Left 100, Width 1000 and dialog
            // width 400 give Left 100 + (1000 - 400)/2 = 400.
            window.Left = parentWindow.Left + (parentWindow.Width - window.ActualWidth)/2;
            // With parent Top 0, Height 900 and dialog height 300, Top becomes 0 + 600/3 = 200.
            window.Top = parentWindow.Top + (parentWindow.Height - window.ActualHeight)/3; // 1/3 puts it closer to the middle
        }

        public PackageReferencesSelectorControl(Project project,
                                                     DocumentEditSite editSite,
                                                     Func<string, System.Threading.Tasks.Task> onImportAction)
        {
            InitializeComponent();
            _project = project;
            _editSite = editSite;
            _onImportAction = onImportAction;
        }

        private void InstalledPackagesListBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Queries installed packages only when the list box loads, so the lookup runs per
            // dialog instance.
            var packageLocator = _project.Host.GetSharedExportedValue<IPackageLocator>();
            var installedPackageReferences = packageLocator.GetInstalledPackages(PackageSearchLocation.All);
            var contentSiteDataContext = new PackageReferencesDataContext(installedPackageReferences);
            InstalledPackagesListBox.DataContext = contentSiteDataContext;
            InstalledPackagesListBox.ItemsSource = contentSiteDataContext.InstalledPackageReferences;
        }

        /// <summary>
        /// Opens a read-only, multi-select browse prompt for .niaddon files and passes only the
        /// first chosen file, or null when none came back, to action.
        /// </summary>
        private void PromptForPackageUri(Action<FileStreamInfo> action)
        {
            var promptOptions =
                new PromptForStorageNameOptions(null)
                {
                    Title = "Browse",
                    OpenStream = PromptForStorageNameOptions.OpenStreamOption.ReadOnly,
                    MultiSelect = true,
                    PromptForOpen = true,
                    AllowImport = true,
                    Pattern = "LabVIEW Package|*.niaddon",
                    TargetStorageManager = _project.StorageManager,
                    InitialDirectory = string.Empty
                };
            // The edit site stays busy until the prompt's callback has run action and disposed
            // this token.
            var busyToken = _editSite.SetBusy();
            _project.StorageManager.PromptForStorageName(promptOptions, _project.Host.Dispatcher, (fileInfos, errorInfo) =>
            {
                action(fileInfos?.FirstOrDefault());
                busyToken.Dispose();
            });
        }

        private void CloseWindow()
        {
            var window = Window.GetWindow(this);
            window?.Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            CloseWindow();
        }

        private async void ImportSelectedButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Stops with a message box when nothing is selected, leaving the window open.
            var items = InstalledPackagesListBox.SelectedItems;
            if (items.Count == 0)
            {
                NIMessageBox.Show(sender as Window, LocalizedStrings.PackageSelectorControl_NoSelectedError);
                return;
            }
            // Iterates over a copy of SelectedItems, so the loop does not run over the live
            // selection while each await yields.
            foreach (var item in ListHelper.Clone(items))
            {
               await _onImportAction(((AbstractedPackageReference)item).Uri);
            }
            CloseWindow();
        }

        /// <summary>
        /// A null file stream means the prompt returned nothing, so nothing is imported.
        /// </summary>
        private void ImportFromFileButton_OnClick(object sender, RoutedEventArgs e)
        {
            PromptForPackageUri(async fileStream =>
            {
                if (fileStream != null)
                {
                    await _onImportAction(fileStream.StorageName);
                }
                else
                {
                    CloseWindow();
                }
            });
            CloseWindow();
        }

        // Data context wrapping a bunch of installed package references
        private class PackageReferencesDataContext
        {
            public IEnumerable<AbstractedPackageReference> InstalledPackageReferences { get { return _installedPackageReferences; } }

            private readonly List<AbstractedPackageReference> _installedPackageReferences = new List<AbstractedPackageReference>();

            public PackageReferencesDataContext(IEnumerable<AbstractedPackageReference> references)
            {
                _installedPackageReferences.AddRange(references);
            }
        }
    }
}
