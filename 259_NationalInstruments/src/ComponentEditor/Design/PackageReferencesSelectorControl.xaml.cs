using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Application = System.Windows.Application;
using MessageBox = NationalInstruments.Core.NIMessageBox;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// Interaction logic for PackageReferencesSelectorControl.xaml
	/// </summary>
	public partial class PackageReferencesSelectorControl : UserControl
	{
        /// <summary>
        /// The project to which packages are added.
        /// </summary>
        private readonly Project _project;

        /// <summary>
        /// Function invoked on import action.
        /// </summary>
        [SuppressMessage("Microsoft.VisualStudio.Threading.Analyzers", "VSTHRD002:AvoidSynchronousWait", Justification = "Reviewed.")]
        private readonly Func<string, System.Threading.Tasks.Task> _onImportAction;

        /// <summary>
        /// Main service that manages this document.
        /// </summary>
        private readonly DocumentEditSite _editSite;

        /// <summary>
        /// Given the popup window content, shows it in a popup window.
        /// </summary>
        /// <param name="title">The title of the new window.</param>
        /// <param name="documentEditSite">The document edit site of the window containing this control.</param>
        /// <param name="project">The project to which editor should be added.</param>
        /// <param name="onImportFunc">Function invoked on import action.</param>
        public static void ShowPackageSelectorInNewWindow(string title, DocumentEditSite documentEditSite, Project project, Func<string, System.Threading.Tasks.Task> onImportFunc)
        {
            // ShowDialog below returns only after this window closes; the imports run while it is
            // open.
            var layout = new PackageReferencesSelectorControl(project, documentEditSite, onImportFunc);
            var popupWindow = new BaseWindow
            {
                Title = title,
                Content = layout,
                MaxWidth = 500,
                MaxHeight = 500,
                ResizeMode = ResizeMode.NoResize
            };
            // Positioning waits for Loaded because ActualWidth and ActualHeight are zero before
            // layout.
            popupWindow.Loaded += PopupWindow_Loaded;
            popupWindow.ShowDialog();
        }

        /// <summary>
        /// Automatically centers popup window in the main window.
        /// </summary>
        /// <param name="sender">The passed in window.</param>
        /// <param name="e">Not used.</param>
        private static void PopupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var window = (Window)sender;
            var mainWindow = Application.Current.MainWindow;
            // Centers horizontally and puts the top at one third of the leftover height. With the
            // main window at Left 100, Width 1200 and the popup 500 wide, Left is 100 + (1200 -
            // 500) / 2 = 450; with Top 50, Height 900 and the popup 300 high, Top is 50 + 600 / 3
            // = 250.
            window.Left = mainWindow.Left + (mainWindow.Width - window.ActualWidth) / 2;
            window.Top = mainWindow.Top + (mainWindow.Height - window.ActualHeight) / 3;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferencesSelectorControl"/> class.
        /// </summary>
        /// <param name="project">The project to which editor should be added.</param>
        /// <param name="editSite">Main service that manages this document.</param>
        /// <param name="onImportAction">Function invoked on import action.</param>
        public PackageReferencesSelectorControl(Project project, DocumentEditSite editSite, Func<string, System.Threading.Tasks.Task> onImportAction)
        {
            InitializeComponent();
            _project = project;
            _editSite = editSite;
            _onImportAction = onImportAction;
        }

		private void InstalledPackagesListBox_Loaded(object sender, RoutedEventArgs e)
		{
			// Installed packages from every search location are read each time the list box loads
			// and are copied into the data context.
			var context = new PackageReferencesDataContext(_project.Host.GetSharedExportedValue<IPackageLocator>().GetInstalledPackages(PackageSearchLocation.All));
			InstalledPackagesListBox.DataContext = context;
			InstalledPackagesListBox.ItemsSource = context.InstalledPackageReferences;
        }

        /// <summary>
        /// Prompts the user with a file options dialog.
        /// </summary>
        /// <param name="action">Occurs when a file open complete message is received.</param>
        private void PromptForPackageUri(Action<FileStreamInfo> action)
        {
            var options = new PromptForStorageNameOptions(null)
            {
                Title = "Browse",
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.Yes,
                MultiSelect = true,
                PromptForOpen = true,
                AllowImport = true,
                Pattern = "LabVIEW Package|*.niaddon",
                TargetStorageManager = _project.StorageManager,
                InitialDirectory = string.Empty
            };
            // The editor stays busy until the prompt callback has run action.
            var busy = _editSite.SetBusy();
            _project.StorageManager.PromptForStorageName(
                options,
                _project.Host.Dispatcher,
                delegate(IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
                {
                    // Only the first chosen file is passed on. When no file comes back (a cancelled
                    // or failed prompt gives no list) the value is null, and the import delegate
                    // treats that as cancel.
                    action(fileInfos?.FirstOrDefault());
                    // Disposed after action returns; for the async import delegate that happens at
                    // its first await, not when the import ends.
                    busy.Dispose();
                });
        }

        /// <summary>
        /// Closes the window containing this instance of the package selector control.
        /// </summary>
        private void CloseWindow()
        {
            var myWindow = Window.GetWindow(this);
            myWindow?.Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            CloseWindow();
        }

		/// <summary>
		/// Imports the selected packages
		/// </summary>
		[SuppressMessage("Microsoft.VisualStudio.Threading.Analyzers", "VSTHRD100:AvoidAsyncVoidMethods", Justification = "Reviewed")]
		private async void ImportSelectedButton_OnClick(object sender, RoutedEventArgs e)
        {
            // An empty selection shows an error and leaves the dialog open.
            if (InstalledPackagesListBox.SelectedItems.Count == 0)
            {
                MessageBox.Show(sender as Window, LocalizedStrings.PackageSelectorControl_NoSelectedError);
                return;
            }

			// Copied first because each await below yields to the dispatcher, and a selection
			// change while the live SelectedItems is being enumerated would throw.
			var selectedListItems = ListHelper.Clone(InstalledPackagesListBox.SelectedItems);
			foreach (AbstractedPackageReference item in selectedListItems)
			{
                // Imports run one after another in selection order; an exception stops the rest
                // and the window stays open.
                await _onImportAction(item.Uri);
			}

			CloseWindow();
        }

        /// <summary>
        /// Import from file as an alternative to importing from installed libraries
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ImportFromFileButton_OnClick(object sender, RoutedEventArgs e)
		{
			PromptForPackageUri(async delegate (FileStreamInfo fileStream)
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
			// Runs as soon as PromptForStorageName returns, independent of the callback, whose own
			// CloseWindow covers a prompt that returned no file.
			CloseWindow();
		}

        /// <summary>
        /// Store information about the project references of a project.
        /// </summary>
        private class PackageReferencesDataContext
        {
            /// <summary>
            /// Gets out the list containing project references.
            /// </summary>
            public IEnumerable<AbstractedPackageReference> InstalledPackageReferences => _installedPackageReferences;
            /// <summary>
            /// Filled once by AddRange in the constructor, so the references sequence is enumerated
            /// a single time.
            /// </summary>
            private readonly List<AbstractedPackageReference> _installedPackageReferences = new List<AbstractedPackageReference>();
            /// <summary>
            /// Initializes a new instance of the <see cref="PackageReferencesDataContext"/> class.
            /// </summary>
            /// <param name="references">Provided by the component providers extension.</param>
            public PackageReferencesDataContext(IEnumerable<AbstractedPackageReference> references)
            {
                _installedPackageReferences.AddRange(references);
            }
        }
	}
}
