using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// View model of the compare selection control.
    /// </summary>
    public class CompareFileSelectionViewModel : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareFileSelectionViewModel"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="comparedDocumentTypeList">The compared document type list.</param>
        /// <param name="compareDocument">The compare document that this file selection control will update.</param>
        /// <param name="side">The compare side represented by this control: source or target.</param>
        public CompareFileSelectionViewModel(ICompositionHost host, IEnumerable<BindingKeyword> comparedDocumentTypeList, CompareDocument compareDocument, CompareSide side)
        {
            // The compare shell's own host may supply no recent-files export, so
            // _recentComparisonFilesManager can be null. PopulateOpenRecentFilesList checks for
            // that.
            _host = host;
            _recentComparisonFilesManager = _host.GetSharedExportedValue<IRecentComparisonFilesManager>();
            _compareDocument = compareDocument;
            _side = side;
            LabVIEWOpenedFilesList = new ObservableCollection<FileSelectionTreeItem>();
            RecentFilesList = new ObservableCollection<FileSelectionTreeItem>();
            LabVIEWOpenedFileListDoubleClickCommand = new RelayCommand(LabVIEWOpenedFileListDoubleClicked);
            _comparedDocumentTypeList = comparedDocumentTypeList;
            // Every field and both collections must be set before these calls. The populate
            // methods add to the lists, read _host and read _comparedDocumentTypeList.
            PopulateOpenFromLabVIEWFilesList();
            PopulateOpenRecentFilesList();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The list of opened LabVIEW Files, represented as a tree, with projects containing other files and containers (folders, libraries, etc)
        /// </summary>
        public ObservableCollection<FileSelectionTreeItem> LabVIEWOpenedFilesList { get; private set; }

        /// <summary>
        /// Recently opened files list.
        /// </summary>
        public ObservableCollection<FileSelectionTreeItem> RecentFilesList { get; private set; }

        /// <summary>
        /// The command that is triggered when a File of the opened LabVIEW Files List is double clicked.
        /// </summary>
        public ICommand LabVIEWOpenedFileListDoubleClickCommand { get; private set; }

        /// <summary>
        /// Drag Drop Ondescript image source.
        /// </summary>
        public ImageSource DragDropIconSource
        {
            get
            {
                // Each read renders a new image from the nine-grid resource at 103 by 90.
                return RenderData.NineGridToImage((RenderData)NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(CompareFileSelectionViewModel), "Images/CompareLobby_DragDrop_Icon.xml")), new System.Windows.Size(103.0, 90.0));
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// opens the selected file in the compare document asynchronously.
        /// </summary>
        /// <param name="fileToOpen">The source/target file to open.</param>
        internal async Task OpenFileInCompareDocumentAsync(FileSelectionTreeItem fileToOpen)
        {
            NationalInstruments.Verifier.VerifyArgumentIsNotNull(fileToOpen, "fileToOpen");
            // If there is no compare feature set or no compare document, nothing is opened and the
            // task completes without error.
            var compareFeature = _host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<CompareAppFeatureSet>().FirstOrDefault();
            if (compareFeature != null && _compareDocument != null)
            {
                // A CompareException leaves HasError unchanged. Any other exception flags the
                // item.
                Action<Exception> onError = (e) =>
                    {
                        if (!(e is CompareException))
                        {
                            fileToOpen.HasError = true;      // We got an unexpected error loading this file, let's make it grayed out.
                        }
                    };
                await compareFeature.ComparisonDocumentManager.CreateCompareFileAndOpenInCompareDocumentAsync(fileToOpen.FullPath, _compareDocument, _side, onError);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Populates the open from labview files list with project items, files, etc
        /// </summary>
        private void PopulateOpenFromLabVIEWFilesList()
        {
            // We need all the LabVIEW composition hosts, not just the current one.
            var compositionHosts = _host.GetSharedExportedValue<ICompositionHostManager>().Hosts;
            if (compositionHosts != null)
            {
                foreach (var entry in compositionHosts)
                {
                    // Hosts whose display name equals this application's name are skipped, so the
                    // list shows only projects from the other hosts.
                    if (entry.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName != Resources.LocalizedStrings.ApplicationName)
                    {
                        var documentEditSite = DocumentEditSite.GuessEditSite(entry);
                        if (documentEditSite != null)
                        {
                            var projectExplorerViewModel = ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(documentEditSite);
                            if (projectExplorerViewModel != null)
                            {
                                var projectRootItemViewModel = projectExplorerViewModel.RootItem;
                                if (projectRootItemViewModel != null)
                                {
                                    // The root gets an expandable node if it is a folder or its
                                    // definition is a Project.
                                    bool hasItemChildren = projectRootItemViewModel.IsFolder || projectRootItemViewModel.Envoy.Definition is Project;

                                    var topLevelItemNode = new FileSelectionTreeItem(projectRootItemViewModel.ProjectStoragePath, true, projectRootItemViewModel.Icon, false, hasItemChildren);
                                    LabVIEWOpenedFilesList.Add(topLevelItemNode);
                                    AddLabVIEWProjectItem(topLevelItemNode.ItemChildren, projectRootItemViewModel);

                                    // Add Project Links to list 
                                    var linksFolderRootItemViewModel = projectExplorerViewModel.Links;

                                    // The links folder is added only when links can be created and
                                    // it is not hidden. It goes last under the project root node,
                                    // after the project's own items.
                                    if (projectExplorerViewModel.CanCreateLinks && !linksFolderRootItemViewModel.Hidden)
                                    {
                                        var linksFolderNode = new FileSelectionTreeItem(linksFolderRootItemViewModel.FullPath, true, linksFolderRootItemViewModel.Icon, true, linksFolderRootItemViewModel.IsFolder);
                                        topLevelItemNode.ItemChildren.Add(linksFolderNode);
                                        AddLabVIEWProjectItem(linksFolderNode.ItemChildren, linksFolderRootItemViewModel);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the open recent files list.
        /// </summary>
        private void PopulateOpenRecentFilesList()
        {
            // RecentFiles throws InvalidOperationException off the host's dispatcher thread, so
            // this view model must be built on that thread.
            if (_recentComparisonFilesManager != null)
            {
                foreach (var recentFile in _recentComparisonFilesManager.RecentFiles(_host))
                {
                    RecentFilesList.Add(new FileSelectionTreeItem(recentFile.FilePath));
                }
            }
        }

        /// <summary>
        /// Adds a item to the list. We don't show Projects and files that CompareEngine doesn't understand.
        /// </summary>
        /// <param name="sourceFiles">The lit binding to populate.</param>
        /// <param name="filePath">The file path for the SourceModel node to add.</param>
        private void AddNonProjectFileToList(IList<FileSelectionTreeItem> sourceFiles, string filePath)
        {
            // Services are looked up again on every call, once for each file visited.
            ICompareEngineManager compareManager = _host.GetSharedExportedValue<ICompareEngineManager>();
            IDocumentManager docManager = _host.GetSharedExportedValue<IDocumentManager>();
            IFileTypeManager fileTypeManager = _host.GetSharedExportedValue<IFileTypeManager>();
            string extension = StringUtilities.GetFileNameExtension(filePath);

            // Files with no extension, an unknown extension, or a type the engine cannot compare
            // are left out of the tree.
            if (!string.IsNullOrEmpty(extension))
            {
                IFileTypeInfo fileTypeInfo = fileTypeManager.GetFileTypeInfoForExtension(extension);
                if (fileTypeInfo != null && compareManager.IsFileTypeSupportedByCompare(fileTypeInfo.ModelDefinitionType))
                {
                    // The flag is true only when the file's type is in the compared type list. For
                    // example, when one side is already loaded, only files of that one type get
                    // it.
                    sourceFiles.Add(new FileSelectionTreeItem(filePath, _comparedDocumentTypeList.Contains(fileTypeInfo.ModelDefinitionType), docManager.GetIconForDocumentType(fileTypeInfo.ModelDefinitionType, DocumentTypeIconKind.FileDialog), false, false));
                }
            }
        }

        /// <summary>
        /// Adds a LabVIEW project item to the list. If it's a folder, then the list is populated with the items children too.
        /// </summary>
        /// <param name="sourceFiles">The list binding to populate.</param>
        /// <param name="parent">The LabVIEW project item node to add.</param>
        private void AddLabVIEWProjectItem(IList<FileSelectionTreeItem> sourceFiles, ProjectItemViewModel parent)
        {
            // Excluded items are dropped together with everything under them.
            foreach (var projectChildItem in parent.ProjectItemChildren)
            {
                if (!projectChildItem.IsExcluded)
                {
                    // The branch order matters. Folders are checked first, then source references
                    // needing an item folder. Everything else goes through the extension filter.
                    if (projectChildItem is ProjectFolderItemViewModel)
                    {
                        var folder = new FileSelectionTreeItem(projectChildItem.FullPath, true, projectChildItem.Icon, false, projectChildItem.IsFolder);
                        sourceFiles.Add(folder);
                        AddLabVIEWProjectItem(folder.ItemChildren, projectChildItem);
                    }
                    else if (projectChildItem.Envoy?.IsSourceFileReference() == true && projectChildItem.Envoy.RequiresItemFolder())
                    {
                        AddItemFolderToList(sourceFiles, projectChildItem, projectChildItem.Envoy);
                    }
                    else
                    {
                        AddNonProjectFileToList(sourceFiles, projectChildItem.FullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a LabVIEW item folder item (from a CML/LLB/etc) to the list.
        /// </summary>
        /// <param name="sourceFiles">The list binding to populate.</param>
        /// <param name="item">The LabVIEW item folder node to add.</param>
        /// <param name="itemEnvoy">The LabVIEW item folder envoy. This is the envoy for the container and not the file itself</param>
        private void AddItemFolderToList(IList<FileSelectionTreeItem> sourceFiles, ProjectItemViewModel item, Envoy itemEnvoy)
        {
            var compareManager = _host.GetSharedExportedValue<ICompareEngineManager>();
            var isFileTypeSupportedByCompare = compareManager.IsFileTypeSupportedByCompare(itemEnvoy.OverridingModelDefinitionType);
            // The container node is always added, even when its type is unsupported, and its
            // children are still walked.
            FileSelectionTreeItem folder = new FileSelectionTreeItem(item.FullPath, isFileTypeSupportedByCompare, item.Icon, false, true);
            sourceFiles.Add(folder);
            AddLabVIEWProjectItem(folder.ItemChildren, item);
        }

        /// <summary>
        /// This event handler is called when the selection of the recent file list changes.
        /// </summary>
        /// <param name="sourceFile">The selected source file.</param>
        internal void RecentFileListSelectionChanged(object sourceFile)
        {
            // Selections that are not FileSelectionTreeItem instances are ignored.
            FileSelectionTreeItem file = sourceFile as FileSelectionTreeItem;
            if (file != null)
            {
                OpenSelectedFile(file);
            }
        }

        /// <summary>
        /// This event handler is called when a file in the LabVIEW opened file list is double clicked.
        /// </summary>
        /// <param name="sourceFile">The selected source file.</param>
        private void LabVIEWOpenedFileListDoubleClicked(object sourceFile)
        {
            FileSelectionTreeItem file = sourceFile as FileSelectionTreeItem;
            if (file != null)
            {
                OpenSelectedFile(file);
            }
        }

        /// <summary>
        /// Opens the selected file if the file to open exists on the disk
        /// otherwise it shows a MesageBox specifying that the file did not exist.
        /// </summary>
        /// <param name="file"> File that needs to be opened</param>
        private void OpenSelectedFile(FileSelectionTreeItem file)
        {
            string fileSelectivityErrorMessage = null;

            if (file.FullPath != null && LongPathFile.Exists(file.FullPath))
            {
                // The open runs without being awaited. Failures reach the item only through the
                // onError callback.
                AsyncHelpers.IgnoreAwait(OpenFileInCompareDocumentAsync(file));
            }
            else if (file.FullPath == null || !file.IsFolder)
            {
                fileSelectivityErrorMessage = string.Format(CultureInfo.CurrentCulture, NationalInstruments.Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.ErrorMessage_FileNotExist, file.FullPath);
            }

            if (!string.IsNullOrEmpty(fileSelectivityErrorMessage))
            {
                CompareErrorHandlingUtility.ShowCompareErrorMessage(fileSelectivityErrorMessage, NationalInstruments.Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, _host);
                // The item is flagged only after the message box has been shown.
                file.HasError = true;      // The file/directory doesn't exist, let's make it grayed out.
            }
        }
        #endregion

        #region Fields
        private readonly ICompositionHost _host;
        private readonly IRecentComparisonFilesManager _recentComparisonFilesManager;
        private readonly IEnumerable<BindingKeyword> _comparedDocumentTypeList;
        private readonly Design.CompareDocument _compareDocument;
        private readonly CompareSide _side;
        #endregion
    }
}
