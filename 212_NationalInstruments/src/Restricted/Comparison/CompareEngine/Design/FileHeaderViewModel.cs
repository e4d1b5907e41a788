/*
 * Backs the header shown above one side of a file comparison, exposing that side's label, title,
 * last-write timestamp and visibility, plus commands to pick a different file or refresh the
 * current one. The constructor fixes the side once, and every side-dependent property then reads
 * the left or right member of the shared CompareDocument. Update refreshes label, title and
 * timestamp, while UpdateRootElementAndFilePropertyResult picks this side's root element result so
 * the combined property view model is rebuilt on its next read. Changing the file goes through the
 * active project's storage prompt, whose callback hands the chosen path to OnChangeCompleteAsync,
 * which swaps the sub-document and calls Update only on success.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// The FileHeaderViewModel for the FileHeader of a CompareDocument. One for each side.
    /// </summary>
    public class FileHeaderViewModel : ViewModelBase
    {
        #region Instance fields and Constructor

        /// <summary>
        /// Shared document supplying both sides' files, sub-documents, aliases and compare results;
        /// the side flag decides which half of it this header reads.
        /// </summary>
        private readonly CompareDocument _compareDocument;
        /// <summary>
        /// Fixed at construction: true reads the Left members, false the Right ones. Where a
        /// compare version is needed it is XORed with ReverseDisplayResults instead of used
        /// directly.
        /// </summary>
        private readonly bool _onLeftSide;
        private bool _visible;
        private string _fileLabel;
        private string _title;
        /// <summary>
        /// Stays default(DateTime) until UpdateFileTime finds a storage path; its setter keeps
        /// FormattedTimestamp in step.
        /// </summary>
        private DateTime _lastRefreshTime;
        private string _formattedTimestamp;
        /// <summary>
        /// Cached combination of the two view models below; the public getter replaces it whenever
        /// either component reference no longer matches the current one.
        /// </summary>
        private CombinePropertyAndRootElementResultViewModel _combinePropertyAndRootElementResultViewModel;
        /// <summary>
        /// Set to null by UpdateRootElementAndFilePropertyResult; the private getter then creates a
        /// fresh instance on the next read.
        /// </summary>
        private PropertyChangeViewModel _propertyChangeViewModel;
        private OneSideObjectViewModel _rootElementResultViewModel;

        /// <summary>
        /// Instance constructor.
        /// </summary>
        /// <param name="document">The containing CompareDocument.</param>
        /// <param name="onLeftSide">True if this is on the left side, false otherwise.</param>
        public FileHeaderViewModel(CompareDocument document, bool onLeftSide)
        {
            _compareDocument = document;
            _onLeftSide = onLeftSide;
            // ChangeFile gets no can-execute predicate, so it is always enabled; Refresh is gated
            // by CanRefreshFile.
            ChangeFileCommand = new ShellRelayCommand(OnChangeFile);
            RefreshFileCommand = new ShellRelayCommand(OnRefreshFile, CanRefreshFile);
            // Chosen once from the side flag, so later changes to ReverseDisplayResults do not
            // change it.
            DocumentTitle = _onLeftSide ? LocalizedStrings.CompareFileSelection_TitleA : LocalizedStrings.CompareFileSelection_TitleB;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sub-document for this side; null means no file is loaded yet, which hides the header and
        /// disables refresh.
        /// </summary>
        private Document OwnerDocument => _onLeftSide ? _compareDocument.LeftDocument : _compareDocument.RightDocument;

        /// <summary>
        /// The compare file for the side represented by this FileHeaderViewModel.
        /// </summary>
        private ICompareFile OwnerCompareFile => _onLeftSide ? _compareDocument.LeftFile : _compareDocument.RightFile;

        /// <summary>
        /// Used by OnChangeFile so the open dialog is filtered to the model definition type of the
        /// opposite side's file.
        /// </summary>
        private ICompareFile OtherSideCompareFile => _onLeftSide ? _compareDocument.RightFile : _compareDocument.LeftFile;

        /// <summary>
        /// The document title displayed above the file selection header.
        /// </summary>
        public string DocumentTitle { get; }

        /// <summary>
        /// The visibility flag of this FileHeader
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // Notifies only on a real change, and also raises FileSelectionHeaderVisible
                // because that value is derived from Visible.
                if (_visible != value)
                {
                    _visible = value;
                    NotifyPropertyChanged(nameof(Visible));
                    NotifyPropertyChanged(nameof(FileSelectionHeaderVisible));
                }
            }
        }

        /// <summary>
        /// The visibility flag of the FileSelectionHeader one should be displayed.
        /// </summary>
        public bool FileSelectionHeaderVisible => !Visible && CompareEngineFeatureToggles.IsNewLobbyLayoutEnabled;

        /// <summary>
        /// The label used by this FileHeader
        /// </summary>
        public string FileLabel
        {
            get { return _fileLabel; }
            set
            {
                if (_fileLabel != value)
                {
                    _fileLabel = value;
                    NotifyPropertyChanged(nameof(FileLabel));
                }
            }
        }

        /// <summary>
        /// The title of the current file
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    NotifyPropertyChanged(nameof(Title));
                }
            }
        }

        /// <summary>
        /// The last file refresh time, or default-constructed if there hasn't been a refresh yet
        /// </summary>
        private DateTime LastRefreshTime
        {
            get { return _lastRefreshTime; }
            set
            {
                if (_lastRefreshTime != value)
                {
                    _lastRefreshTime = value;
                    // Reformatted with the current culture whenever the time changes; refreshing
                    // to the same time raises no notification.
                    FormattedTimestamp = _lastRefreshTime.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// The most recent file refresh time, formatted according to the view's culture
        /// </summary>
        public string FormattedTimestamp
        {
            get { return _formattedTimestamp; }
            private set
            {
                if (_formattedTimestamp != value)
                {
                    _formattedTimestamp = value;
                    NotifyPropertyChanged(nameof(FormattedTimestamp));
                }
            }
        }

        /// <summary>
        /// View model for the names of any run-control or storage properties that have changed on the root element
        /// </summary>
        public CombinePropertyAndRootElementResultViewModel CombinePropertyAndRootElementResultViewModel
        {
            get
            {
                // Rebuilds when nothing is cached or when either inner view model was replaced
                // since the last build. After a reset to null, reading PropertyChangesViewModel
                // creates a new instance, the reference check fails, and a new combined view model
                // is returned.
                if ((_combinePropertyAndRootElementResultViewModel == null) ||
                        (_combinePropertyAndRootElementResultViewModel.PropertyChangeViewModel != PropertyChangesViewModel) ||
                        (_combinePropertyAndRootElementResultViewModel.RootElementResultViewModel != RootElementResultViewModel))
                    _combinePropertyAndRootElementResultViewModel = new CombinePropertyAndRootElementResultViewModel(PropertyChangesViewModel, RootElementResultViewModel);
                return _combinePropertyAndRootElementResultViewModel;
            }
        }

        private PropertyChangeViewModel PropertyChangesViewModel
        {
            get
            {
                // Lazily created, so this getter never returns null even right after a reset.
                if (_propertyChangeViewModel == null)
                    _propertyChangeViewModel = new PropertyChangeViewModel(_compareDocument);
                return _propertyChangeViewModel;
            }
            set
            {
                if (_propertyChangeViewModel != value)
                {
                    _propertyChangeViewModel = value;
                    // Raises the public combined property rather than this private one, so
                    // bindings re-read it and its getter notices the replaced component.
                    NotifyPropertyChanged(nameof(CombinePropertyAndRootElementResultViewModel));
                }
            }
        }

        private OneSideObjectViewModel RootElementResultViewModel
        {
            get
            {
                return _rootElementResultViewModel;
            }
            set
            {
                if (_rootElementResultViewModel != value)
                {
                    _rootElementResultViewModel = value;
                    // As with the property changes, a replaced root result invalidates the
                    // combined view model through its getter's reference check.
                    NotifyPropertyChanged(nameof(CombinePropertyAndRootElementResultViewModel));
                }
            }
        }

        /// <summary>
        /// The RefreshFileCommand property.
        /// </summary>
        public ICommandEx RefreshFileCommand { get; protected set; }

        /// <summary>
        /// The ChangeFileCommand property.
        /// </summary>
        public ICommandEx ChangeFileCommand { get; protected set; }

        /// <summary>
        /// Shows or hides the Hyperlink that shows the file property changes.
        /// </summary>
        public Visibility PropertyChangeIsVisible
        {
            get
            {
                // A missing compare file on this side counts as unsupported, so the link is
                // hidden.
                var supportsShowingDocumentPropertyChanges = _onLeftSide ?
                    (_compareDocument.LeftFile?.SupportsShowingDocumentPropertyChangesInFileHeader ?? false) :
                    (_compareDocument.RightFile?.SupportsShowingDocumentPropertyChangesInFileHeader ?? false);

                if (!supportsShowingDocumentPropertyChanges)
                {
                    // Hidden rather than Collapsed, so the link keeps its layout space when not
                    // shown.
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Updates the root element and file property diff calculations based on the current state of the <see cref="CompareDocument.OverviewCompareResult" />
        /// </summary>
        internal void UpdateRootElementAndFilePropertyResult()
        {
            // Clearing here makes the next read of the combined view model start from a new
            // PropertyChangeViewModel and raises its change notification.
            PropertyChangesViewModel = null;

            if ((_compareDocument != null) &&
                (OwnerDocument != null) &&
                (_compareDocument.OverviewCompareResult != null))
            {
                // Find differences specifically about the Root Element. The root element is iterated so we can find all properties of it that changed, not just the first.
                var rootElementGroup = _compareDocument.OverviewCompareResult.DisplayComponentGroupedResults.FirstOrDefault(
                    a => a.GroupedResultViewModel.ResultGroup.IsRootElementResult);

                if (rootElementGroup != null)
                {
                    // Assumes the root element group holds at least one result and takes the
                    // first.
                    var resultViewModel = rootElementGroup.ObjectResults.First();
                    // The XOR maps display side to stored side: left and not reversed gives the
                    // result itself, left and reversed gives its other side, right and not
                    // reversed gives the other side, right and reversed gives the result itself.
                    RootElementResultViewModel = _onLeftSide ^ _compareDocument.ReverseDisplayResults ? resultViewModel : resultViewModel.OtherSideObjectViewModel;
                    return;
                }
            }

            // Reached when there is no document, no sub-document for this side, no overview result
            // or no root-element group, so stale root results are cleared.
            RootElementResultViewModel = null;
        }

        /// <summary>
        /// Updates the FileHeader with file paths and timestamps
        /// </summary>
        internal void Update()
        {
            // update text and timestamps
            UpdateFileInfo();
            // Runs after UpdateFileInfo; it only changes the timestamp when a storage path exists,
            // otherwise the previous value stays shown.
            UpdateFileTime();
        }

        private void UpdateFileInfo()
        {
            // Visible is true only while this side has a loaded sub-document.
            if (_compareDocument != null && OwnerDocument != null)
            {
                Visible = true;

                if (_onLeftSide)
                {
                    FileLabel = LocalizedStrings.LeftFileLabel;
                    Title = GetTitle(_compareDocument.LeftAlias);
                }
                else
                {
                    FileLabel = LocalizedStrings.RightFileLabel;
                    Title = GetTitle(_compareDocument.RightAlias);
                }
            }
            else
                Visible = false;
        }

        /// <summary>
        /// Prefers the side's alias; without one it shows the compare file's storage path wrapped
        /// in angle brackets, and an empty string when there is no compare file.
        /// </summary>
        private string GetTitle(string alias)
        {
            if (!string.IsNullOrEmpty(alias))
                return alias;

            if (OwnerCompareFile != null)
                return $"<{OwnerCompareFile.StoragePath}>";
            return string.Empty;
        }

        private void UpdateFileTime()
        {
            // Skips files without a storage path, leaving LastRefreshTime and the displayed
            // timestamp unchanged.
            if ((OwnerDocument != null) && (!string.IsNullOrEmpty(OwnerCompareFile.StoragePath)))
                LastRefreshTime = LongPathFile.GetLastWriteTime(OwnerCompareFile.StoragePath);
        }

        #endregion

        #region Command Handlers
        /// <summary>
        /// Callback from the storage prompt: only the first chosen file is used, and a null or
        /// empty selection yields a null path that OnChangeCompleteAsync ignores. The async work is
        /// not awaited.
        /// </summary>
        private void OnChangeComplete(System.Collections.Generic.IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
        {
            var fileInfo = fileInfos?.FirstOrDefault();
            AsyncHelpers.IgnoreAwait(OnChangeCompleteAsync(fileInfo?.StorageName, errorInfo));
        }

        internal async Task OnChangeCompleteAsync(string pathToFile, Exception errorInfo)
        {
            if (errorInfo == null)
            {
                var ownerPath = OwnerCompareFile?.StoragePath;
                // Does nothing when no path came back or when it names the file already shown,
                // compared with LongPath.Compare.
                if ((pathToFile != null) && LongPath.Compare(pathToFile, ownerPath) != 0)
                {
                    // Converts display side to compare version: left unreversed or right reversed
                    // gives VersionA, the other two cases VersionB.
                    var side = (_onLeftSide ^ _compareDocument.ReverseDisplayResults) ? CompareSide.VersionA : CompareSide.VersionB;
                    // The header is refreshed only if the document reports the swap succeeded.
                    if (await _compareDocument.ChangeSubDocumentAsync(pathToFile, side))
                        Update();
                }
            }
            else
                CompareErrorHandlingUtility.HandleOpenFileError(string.Empty, null, null, _compareDocument.Host, _compareDocument.Arguments, false, errorInfo);
        }

        private void OnChangeFile(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The file dialog is raised through the active project's storage manager.
            var sm = _compareDocument.DocumentManager.ActiveProject.StorageManager;
            // Null when the other side has no file; passed on to build the dialog filter.
            var definitionType = OtherSideCompareFile?.ModelDefinitionType;

            var options = new PromptForStorageNameOptions(null)
            {
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.AsReadOnly,
                Pattern = ComparisonDocumentManager.GetOpenDialogFilter(host, definitionType)
            };

            // OnChangeComplete receives the chosen files or the error once the prompt closes.
            sm.PromptForStorageName(
                options,
                PlatformDispatcher.EmptyDispatcher,
                OnChangeComplete);
        }

        private void OnRefreshFile(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Ignores the command while this side is already refreshing; the refresh task is not
            // awaited.
            if (!OwnerCompareFile.Refreshing)
            {
                AsyncHelpers.IgnoreAwait(_compareDocument.RefreshCompareDocumentAsync(OwnerCompareFile));
            }
        }

        private bool CanRefreshFile(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Requires the compare document, a loaded sub-document for this side, and the
            // document's own approval for this file.
            return _compareDocument != null && OwnerDocument != null && _compareDocument.CanRefreshDocument(OwnerCompareFile);
        }

        #endregion
    }
}
