using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Comparison;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Represents a dialog that lists the files that can be added to the compare lobby, and enables the user to browse for a new file to add to the lobby.
    /// </summary>
    public partial class CompareFileSelectionControl
    {
        private readonly ICompositionHost _host;
        private CompareFileSelectionViewModel _viewModel;
        private CompareDocument _compareDocument;

        #region Properties

        /// <summary>
        /// Gets the document types compared/supported by the caller of this file selection dialog. This will populate the "Files of type" drop down in the "browse..." dialog.
        /// </summary>
        public IEnumerable<BindingKeyword> ComparedDocumentTypeList
        {
            get
            {
                List<BindingKeyword> comparedDocumentTypeList = new List<BindingKeyword>();

                if (_compareDocument != null)
                {
                    // The source document's type wins over the target's. With neither loaded,
                    // every type the engine supports is offered.
                    var compareDocument = (_compareDocument.SourceDocument ?? _compareDocument.TargetDocument);
                    if (compareDocument != null)
                    {
                        comparedDocumentTypeList.Add(compareDocument.Envoy.OverridingModelDefinitionType);
                        return comparedDocumentTypeList;
                    }
                }

                return _host.GetSharedExportedValue<ICompareEngineManager>().FileTypesSupportedByCompare;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareFileSelectionControl" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="compareDocument">The compare document that this file selection control will update.</param>
        /// <param name="side">The compare side represented by this control: source or target.</param>
        public CompareFileSelectionControl(ICompositionHost host, CompareDocument compareDocument, CompareSide side)
        {
            this.InitializeComponent();
            _host = host;
            _compareDocument = compareDocument;
            // This must follow the _compareDocument assignment, because ComparedDocumentTypeList
            // reads that field.
            _viewModel = new CompareFileSelectionViewModel(_host, this.ComparedDocumentTypeList, _compareDocument, side);
            DataContext = _viewModel;

            // Drag and drop is registered only when the new lobby layout toggle is on.
            if (NationalInstruments.FeatureToggles.CompareEngineFeatureToggles.IsNewLobbyLayoutEnabled)
            {
                CompareFileSelectionControlDragDropBehavior.RegisterDragDrop(this);
            }
        }

        internal CompareFileSelectionViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        #region EventHandlers
        /// <summary>
        /// Browse Button Click
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Arguments</param>
        private void OnBrowseClicked(object sender, RoutedEventArgs e)
        {
            IDocumentManager dm = _host.GetSharedExportedValue<IDocumentManager>();
            IStorageManager sm = dm.ActiveProject.StorageManager;

            var populateFilesOptions = new PromptForStorageNameOptions(null)
                                       {
                                           OpenStream = PromptForStorageNameOptions.OpenStreamOption.AsReadOnly,
                                           Pattern = ComparisonDocumentManager.GetOpenDialogFilter(_host, _compareDocument.SourceFile?.ModelDefinitionType ?? _compareDocument.TargetFile?.ModelDefinitionType)
                                       };

            sm.PromptForStorageName(populateFilesOptions, PlatformDispatcher.EmptyDispatcher, OnSelectedComplete);
        }

        /// <summary>
        /// Called when the selection process completes. Opens file in main compare view and then closes RFLI popup.
        /// </summary>
        /// <param name="fileInfos">Container class describing a file selected from the population of an InputBox.</param>
        /// <param name="errorInfo">An exception describing potential failure.</param>
        private void OnSelectedComplete(IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
        {
            // Only the first chosen file is opened. An empty or cancelled selection opens nothing,
            // and a failed prompt is reported.
            if (errorInfo != null)
            {
                CompareErrorHandlingUtility.HandleOpenFileError(string.Empty, null, null, _host, _compareDocument.Arguments, false, errorInfo);
                return;
            }

            FileStreamInfo fileInfo = fileInfos?.FirstOrDefault();
            if (fileInfo != null)
            {
                AsyncHelpers.IgnoreAwait(OpenFileInCompareDocumentAsync(fileInfo.StorageName));
            }
        }

        internal Task OpenFileInCompareDocumentAsync(string path)
        {
            // Unlike OpenSelectedFile, this does not check first that the path exists.
            return _viewModel.OpenFileInCompareDocumentAsync(new FileSelectionTreeItem(path));
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            if (e.AddedItems.Count > 0)
            {
                _viewModel.RecentFileListSelectionChanged(e.AddedItems[0]);
            }
            // Clearing the selection lets the same recent entry be picked again. The second
            // SelectionChanged this raises has no added items, so the Count check skips it.
            if (listBox.SelectedIndex != -1)
            {
                listBox.SelectedIndex = -1;
            }
		}
        #endregion
    }
}
