/*
 * Provides a file picker for one side of a comparison, backed by a CompareFileSelectionViewModel.
 * The allowed document types come from whichever side is already loaded, or else from every type
 * the compare engine supports. Browse opens a read-only storage prompt filtered to the loaded
 * side's type and passes the chosen file to the view model. Picking an entry in the recent-files
 * list is also forwarded, and the list selection is then cleared.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Interaction logic for OldCompareFileSelectionControl.xaml
    /// </summary>
    public partial class OldCompareFileSelectionControl
    {
        private readonly ICompositionHost _host;
        private CompareFileSelectionViewModel _viewModel;
        private CompareDocument _compareDocument;

        internal CompareFileSelectionViewModel ViewModel => _viewModel;

        /// <summary>
        /// The source document is preferred over the target. Once either side is open, only its
        /// overriding model definition type is offered, so both sides are limited to one type.
        /// </summary>
        public IEnumerable<BindingKeyword> ComparedDocumentTypeList
        {
            get
            {
                var result = new List<BindingKeyword>();

                if (_compareDocument != null)
                {
                    var oldFile = _compareDocument.SourceDocument ?? _compareDocument.TargetDocument;
                    if (oldFile != null)
                    {
                        result.Add(oldFile.Envoy.OverridingModelDefinitionType);
                        return result;
                    }
                }

                return _host.GetSharedExportedValue<ICompareEngineManager>().FileTypesSupportedByCompare;
            }
        }

        public OldCompareFileSelectionControl(ICompositionHost host, CompareDocument compareDocument, CompareSide side)
        {
            InitializeComponent();
            _host = host;
            _compareDocument = compareDocument;
            // _host and _compareDocument must be assigned before this line, because
            // ComparedDocumentTypeList reads both of them.
            _viewModel = new CompareFileSelectionViewModel(_host, ComparedDocumentTypeList, _compareDocument,side);
            DataContext = _viewModel;
        }

        private void OnBrowseClicked(object sender, RoutedEventArgs e)
        {
            // Uses the active project's storage manager; the filter follows the source file's
            // model definition type, or the target's when there is no source file.
            var storageManager = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject.StorageManager;
            var modelDefinitionType = _compareDocument.SourceFile?.ModelDefinitionType ??
                                      _compareDocument.TargetFile?.ModelDefinitionType;

            var options = new PromptForStorageNameOptions(null)
            {
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.AsReadOnly,
                Pattern =  ComparisonDocumentManager.GetOpenDialogFilter(_host, modelDefinitionType)
            };

            storageManager.PromptForStorageName(options, PlatformDispatcher.EmptyDispatcher, (fileInfos, errorInfo) => OnSelectedComplete(fileInfos, errorInfo));
        }

        private void OnSelectedComplete(IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
        {
            // Only the first chosen file is used. An empty or cancelled selection does nothing,
            // and a failed prompt is reported.
            if (errorInfo != null)
            {
                CompareErrorHandlingUtility.HandleOpenFileError(string.Empty, null, null, _host, _compareDocument.Arguments, false, errorInfo);
                return;
            }

            var info = fileInfos?.FirstOrDefault();
            if (info != null)
            {
                AsyncHelpers.IgnoreAwait(ViewModel.OpenFileInCompareDocumentAsync(new FileSelectionTreeItem(info.StorageName)));
            }
        }

        /// <summary>
        /// Only the first added item is forwarded. Setting SelectedIndex to -1 clears the selection
        /// so the same recent file can be picked again; the resulting selection change adds no
        /// items, so nothing more is forwarded.
        /// </summary>
        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var listBox = (System.Windows.Controls.ListBox) sender;
            if (e.AddedItems.Count > 0)
            {
                ViewModel.RecentFileListSelectionChanged(e.AddedItems[0]);
            }
            

            if (listBox.SelectedIndex != -1)
            {
                listBox.SelectedIndex = -1;
            }
        }
    }
}
