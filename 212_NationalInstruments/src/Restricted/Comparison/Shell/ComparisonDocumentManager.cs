using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Comparison;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.Linking;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Controls;
using System.Windows;
using NationalInstruments.Restricted.Comparison.ViewModel.Filter;
using NationalInstruments.Comparison.ViewModel;
using System.IO;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// The class manages Compare's documents. It creates the compare definitions and opens the compared files in compare documents.
    /// </summary>
    public class ComparisonDocumentManager
    {
        private IDocumentManager _documentManager;
        private IRecentComparisonFilesManager _recentComparisonFilesManager;
        private ICompareEngineManager _compareEngineManager;
        /// <summary>
        /// Service token for definition lookup
        /// </summary>
        private ITargetScopeService _compareTarget;

        /// <summary>
        /// Component definition
        /// </summary>
        internal ComponentDefinition ComponentDefinition
        {
            get;
            private set;
        }

        /// <summary>
        /// Open document command
        /// </summary>
        public static readonly ShellRoutedCommand OpenNewCompareDocumentCommand = new ShellRoutedCommand();

        /// <summary>
        /// Constructor
        /// </summary>
        public ComparisonDocumentManager(Project project, ICompositionHost host)
        {
            Project = project;
            Host = host;
            CreateCompareTargetAndComponent();
        }

        /// <summary>
        /// Gets the project in which the compare is currently running.
        /// </summary>
        public Project Project { get; private set; }

        /// <summary>
        /// Gets the document manager of project's host
        /// </summary>
        public IDocumentManager DocumentManager
        {
            get
            {
                // While Project is null, null is returned and nothing is cached, so the lookup is
                // retried on the next access.
                if (_documentManager is null && Project != null)
                {
                    _documentManager = Project.Host.GetSharedExportedValue<IDocumentManager>();
                }
                return _documentManager;
            }
        }

        /// <summary>
        /// Gets the recent comparison files manager.
        /// </summary>
        public IRecentComparisonFilesManager RecentComparisonFilesManager
        {
            get
            {
                if (_recentComparisonFilesManager is null)
                {
                    _recentComparisonFilesManager = Host.GetSharedExportedValue<IRecentComparisonFilesManager>();
                }
                return _recentComparisonFilesManager;
            }
        }

        /// <summary>
        /// Gets the Compare engine manager.
        /// </summary>
        public ICompareEngineManager CompareEngineManager
        {
            get
            {
                if (_compareEngineManager is null)
                {
                    _compareEngineManager = Host.GetSharedExportedValue<ICompareEngineManager>();
                }
                return _compareEngineManager;
            }
        }

        /// <summary>
        /// Returns the filter for selecting the file type of the document to compare while opening
        /// </summary>
        /// <param name="host">The composition host in which the document service is being obtained</param>
        /// <param name="modelDefinitionType">ModelDefinitionType of the document, or <see langword="null"/> for documents that support all the file types supported in Compare</param>
        /// <returns>Filter string to be used for the file type filter in the open file dialog</returns>
        public static string GetOpenDialogFilter(ICompositionHost host, BindingKeyword? modelDefinitionType = null)
        {
            var compareEngineManager = host.GetSharedExportedValue<ICompareEngineManager>();
            var fileExtensionList = modelDefinitionType is null
                ? compareEngineManager.FileExtensionsAndNamesSupportedByCompare.Values
                : compareEngineManager.FileExtensionsAndNamesSupportedByCompare[modelDefinitionType.Value].ToEnumerable();

            var filters = (from e in fileExtensionList
                           let filter = StringUtilities.MakeFileNameFilter(e.FileExtensionName, e.FileExtension)
                           select filter).ToList();

            // The "all supported" entry appears only with more than one filter. A given
            // modelDefinitionType yields a single entry, so it is skipped.
            if (filters.Count > 1)
            {
                var allSupportedExtensions = from e in compareEngineManager.FileExtensionsAndNamesSupportedByCompare.Values
                                             select e.FileExtension;
                filters.Insert(0, StringUtilities.MakeFileNameFilter(LocalizedStrings.FileSelectionBrowse_AllCompareSupportedDocuments, allSupportedExtensions.ToArray()));
            }

            filters.Add(DocumentManagerExtensions.AllFilesOpenDocumentFilter);

            // Each MakeFileNameFilter entry is already a name|pattern pair, so joining with "|"
            // forms one dialog filter string, e.g. "All supported|...|Type A|*.a|All files|*.*".
            return string.Join("|", filters);
        }

        private ICompositionHost Host { get; set; }

        /// <summary>
        /// Validate the file path existing. Show error message if no file path specified or the file path specified does not exists.
        /// </summary>
        /// <param name="filePath">The file path to validate. It could be changed based on the validation result.</param>
        /// <param name="arguments">Passed in command line arguments for Compare.</param>
        private bool ValidateFilePath(ref string filePath, CommandLineArguments arguments)
        {
            string errorMessage = null;
            if (!string.IsNullOrEmpty(filePath))
            {
                if (!LongPathFile.Exists(filePath))
                {
                    errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ErrorMessage_FileNotExist, filePath);
                }
            }

            // If the file path is not valid, show error message then return false for undoing the Compare operation.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                var asyncTaskManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                // We need to hand this to the ScheduledActivityManager so that it only is running one at a time.
                Action run = () => CompareErrorHandlingUtility.ShowCompareErrorMessage(errorMessage, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, Host, arguments);

// The message is queued on the scheduled activity manager and not awaited, so validation returns
// at once. The path is then nulled so the rest of the flow treats this side as empty, not as a
// missing file.
var showMessageTask = asyncTaskManager.RunUIActivityAsync("show compare error message", run);showMessageTask.IgnoreAwait();
                filePath = null;
                return false;
            }

            return true;
        }

        private async Task<bool> CheckReportGenerationIsSupportedForFilesAndPromptUserWithErrorsAsync(string sourceFilePath, string targetFilePath, CommandLineArguments arguments)
        {
            bool filesSupportedWithReportGeneration = true;
            if (!CompareEngineFeatureToggles.IsProjectCompareReportEnabled)
            {
                // With the project report toggle off, a report is refused if either side is a
                // project file. With the toggle on, every file passes.
                filesSupportedWithReportGeneration = !IsPathToProjectFile(sourceFilePath) && !IsPathToProjectFile(targetFilePath);
            }

            if (!filesSupportedWithReportGeneration)
            {
                var asyncTaskManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                Action run = () => CompareErrorHandlingUtility.ShowCompareErrorMessage(
                    LocalizedStrings.ErrorMessage_FileTypeNotSupportedForReportGeneration,
                    LocalizedStrings.ErrorDialogTitle_GenerateReportFail,
                    NIMessageBoxButton.OK, Host, arguments);

                // Unlike path validation, this error dialog is awaited before the result is
                // returned.
                await asyncTaskManager.RunUIActivityAsync("show compare error message", run);
            }
            return filesSupportedWithReportGeneration;
        }

        /// <summary>
        /// Opens one ore more files in Compare
        /// </summary>
        /// <param name="filePaths">Paths of the files to open</param>
        internal async Task<IEnumerable<CompareDocument>> OpenFilesInCompareAsync(IEnumerable<string> filePaths)
        {
            var compareDocuments = new List<CompareDocument>();

            foreach (var filePath in filePaths)
            {
                // Each file is compared on its own with no target and no arguments. Files that
                // fail are left out of the result.
                var compareDocument = await CompareTwoFilesAsync(filePath, null, null);
                if (compareDocument != null)
                {
                    compareDocuments.Add(compareDocument);
                }
            }
            return compareDocuments;
        }

        internal async Task<CompareDocument> CompareTwoFilesAsync(string sourceFilePath, string targetFilePath, CommandLineArguments arguments)
        {
            bool filePathsAreValid = ValidateFilePath(ref sourceFilePath, arguments);
            // The non-short-circuit &= makes the target path get validated, and its error shown,
            // even when the source path already failed.
            filePathsAreValid &= ValidateFilePath(ref targetFilePath, arguments);

            bool filesSupportedWithReportGeneration = true;
            bool generateReport = ((arguments is not null) && (arguments.ContainsArgument(CommandParameters.Report)));

            if (generateReport)
            {
                filesSupportedWithReportGeneration = await CheckReportGenerationIsSupportedForFilesAndPromptUserWithErrorsAsync(sourceFilePath, targetFilePath, arguments);
                // Invalid paths only stop the flow when a report is requested. In interactive use
                // the bad side is nulled and the comparison goes on with whatever side is left.
                filesSupportedWithReportGeneration &= filePathsAreValid;
            }

            CompareDocument compareDocument = null;
            if (filesSupportedWithReportGeneration)
            {
                compareDocument = await CompareTwoFilesCoreAsync(sourceFilePath, targetFilePath, arguments);
            }

            if (generateReport)
            {
                // compare window remains open despite the corresponding session closing.
                // trying to close it here.
                NationalInstruments.Shell.ShellApplication.Current.GetWindowsForHost(Host).First().Close();
            }
            return compareDocument;
        }

        private async Task<CompareDocument> CompareTwoFilesCoreAsync(string sourceFilePath, string targetFilePath, CommandLineArguments arguments)
        {
            var sourceFile = TryGetCompareFileIfAlreadyOpened(sourceFilePath);
            var targetFile = TryGetCompareFileIfAlreadyOpened(targetFilePath);

            CompareDocument newDocument = null;
            var messageBoxResult = ShowRefreshDialogIfNeeded(sourceFile, targetFile);
            if (messageBoxResult == MessageBoxResult.OK)
            {
                // A file already open in a compare document is refreshed in place. Otherwise it is
                // added to the project. Either call yields null on failure after showing an error.
                sourceFile = sourceFile is null ? await TryAddCompareFileAsync(sourceFilePath, arguments) : await TryRefreshOneSideAsync(sourceFile, arguments);
                targetFile = targetFile is null ? await TryAddCompareFileAsync(targetFilePath, arguments) : await TryRefreshOneSideAsync(targetFile, arguments);

                // This is reached with both files null when adding or refreshing failed, or when
                // no path was given. With both paths empty a new empty document is always created.
                if (ShouldCreateNewCompareDocument(sourceFilePath, targetFilePath, sourceFile, targetFile))
                {
                    newDocument = await CreateNewCompareDocumentAsync(sourceFile, targetFile, arguments);
                }
                else
                {
                    newDocument = (CompareDocument)Document.GetActiveDocument(Host);
                    newDocument?.LastActiveEditor.Activate(); // Activate the last active editor without switching views
                }
            }
            return newDocument;
        }

        private bool ShouldCreateNewCompareDocument(string sourceFilePath, string targetFilePath, ICompareFile sourceFile, ICompareFile targetFile)
        {
            bool createNewDocument = true;
            if (sourceFile is null && targetFile is null)
            {
                if ((!string.IsNullOrEmpty(sourceFilePath) || !string.IsNullOrEmpty(targetFilePath)))
                {
                    // if atleast one was opened before that's probably corrupt then don't create a new document but just open compare window
                    createNewDocument = !DocumentManager.OpenDocuments.Any();
                }
            }
            return createNewDocument;
        }

        internal async Task<ICompareFile> CreateCompareFileAndOpenInCompareDocumentAsync(string filePath, CompareDocument compareDocument, CompareSide side, Action<Exception> errorHandler)
        {
            // A document without a definition gets no file, and null is returned before anything
            // is loaded or added.
            if (compareDocument.Definition is null)
            {
                return null;
            }

            ILockedSourceFile compareFileLock = null;
            ICompareFile compareFile = null;
            try
            {
                compareFile = TryGetCompareFileIfAlreadyOpened(filePath);
                if (compareFile != null)
                {
                    // file is already used in one of the opened documents
                    ThrowIfFileTypesAreNotSameAndSupported(compareFile, GetOtherSideFile(compareDocument, side));
                    // If the user cancels the refresh, this throws UserCancelOperationException,
                    // which the catch below handles like a load failure, so null is returned.
                    await PromptToRefreshCompareFileAsync(compareFile);
                }
                else
                {
                    // add to project and then get compare file
                    compareFile = await AddCompareFileToProjectAsync(filePath);
                    // The lock is held only for the type check and is released in finally on both
                    // success and failure.
                    compareFileLock = await compareFile.LoadAsync();
                    ThrowIfFileTypesAreNotSameAndSupported(compareFile, GetOtherSideFile(compareDocument, side));
                }

                RecentComparisonFilesManager.Add(compareFile.StoragePath, Host);
                compareDocument.OneFileLoaded(compareFile, compareFile.StoragePath, side);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                CompareErrorHandlingUtility.HandleLoadFileException(compareFile, filePath, Host, DocumentManager, null, ex);
                errorHandler?.Invoke(ex);
                // Any caught failure returns null after the error handling and the caller's
                // errorHandler have run.
                compareFile = null;
            }
            finally
            {
                compareFileLock?.Dispose();
            }
            return compareFile;
        }

        private ICompareFile GetOtherSideFile(CompareDocument compareDocument, CompareSide otherSide)
        {
            // The argument is the side being filled, and the file on the opposite side is
            // returned: LeftSide gives TargetFile, any other side gives SourceFile.
            return otherSide != CompareSide.LeftSide ? compareDocument.Definition.SourceFile : compareDocument.Definition.TargetFile;
        }

        private Task<ICompareFile> PromptToRefreshCompareFileAsync(ICompareFile compareFile)
        {
            var messageBoxResult = ShowRefreshDialogIfNeeded(compareFile, null);
            if (messageBoxResult == MessageBoxResult.OK)
            {
                return CompareDocument.RefreshSourceFileReferenceAsync(compareFile, DocumentManager);
            }
            else
            {
                throw CompareExceptionHelper.UserCancelOperationException;
            }
        }

        /// <summary>
        /// Creates a new compare document
        /// </summary>
        /// <param name="sourceFile">The source file to compare</param>
        /// <param name="targetFile">The target file to compare</param>
        /// <returns>The new compare document or null if it is not created</returns>
        internal async Task<CompareDocument> CreateNewCompareDocumentAsync(ICompareFile sourceFile, ICompareFile targetFile, CommandLineArguments arguments)
        {
            CompareEngineEventSource.Log.CreateNewCompareDocument(sourceFile, targetFile);

            bool generateReport = (arguments is not null) && (arguments.ContainsArgument(CommandParameters.Report));

            using (var compareDefinitionFileLock = CreateCompareDefinition(sourceFile, targetFile))
            {
                var compareDefinition = (CompareDefinition)compareDefinitionFileLock.Envoy.ReferenceDefinition;

                // Both sides load concurrently. A side that fails with EnvoyLoadException is set
                // to null on the definition instead of failing the whole document, so later steps
                // must handle a one-sided definition.
                var sourceLoadTask = (sourceFile != null) ? TryLoadCompareFileAsync(sourceFile, arguments, compareDefinition) : Task.CompletedTask;
                var targetLoadTask = (targetFile != null) ? TryLoadCompareFileAsync(targetFile, arguments, compareDefinition) : Task.CompletedTask;
                await Task.WhenAll(sourceLoadTask, targetLoadTask);

                if (generateReport)
                {
                    // check if one of files failed to load
                    // For now we only support report generation of two existie files.
                    if (compareDefinition.SourceFile is null || compareDefinition.TargetFile is null)
                    {
                        // A report needs both sides. Returning here still disposes the definition
                        // file lock through the enclosing using.
                        return null;
                    }
                }

                return await CreateNewCompareDocumentHelperAsync(arguments, compareDefinition);
            }
        }

        private async Task<CompareDocument> CreateNewCompareDocumentHelperAsync(CommandLineArguments arguments, CompareDefinition compareDefinition)
        {
            try
            {
                var userSettings = new CompareDocumentUserSettings();
                AnalyzeCommandLineArguments(compareDefinition.SourceFile, compareDefinition.TargetFile, arguments, userSettings);
                var compareDocument = (CompareDocument)DocumentManager.BindDocument(compareDefinition.ReferencingEnvoy);
                if (compareDocument != null)
                {
                    compareDocument.UserSettings = userSettings;
                    await compareDocument.CompareAsync(arguments);
                    if (compareDefinition.SourceFile != null)
                    {
                        RecentComparisonFilesManager.Add(compareDefinition.SourceFile.StoragePath, Host);
                    }
                    // The target is recorded when there is no source or the paths differ, so
                    // comparing a file with itself adds one recent entry.
                    if (compareDefinition.TargetFile != null && (compareDefinition.SourceFile == null
                        || compareDefinition.SourceFile.StoragePath != compareDefinition.TargetFile.StoragePath))
                    {
                        RecentComparisonFilesManager.Add(compareDefinition.TargetFile.StoragePath, Host);
                    }
                }
                return compareDocument;
            }
            catch (CompareException ex)
            {
                // Only CompareException is handled here, and any other exception propagates to the
                // caller. After the error is reported, focus goes back to the active document's
                // editor.
                await CompareErrorHandlingUtility.HandleOpenInCompareErrorAsync(ex, compareDefinition, DocumentManager, Host, arguments, false);
                Document.GetActiveDocument(Host)?.LastActiveEditor.Activate();
            }
            return null;
        }

        internal ILockedSourceFile CreateCompareDefinition(ICompareFile sourceFile, ICompareFile targetFile)
        {
            ILockedSourceFile compareDefinitionFile = null;
            var adjustedFileName = DocumentManager.FileTypeManager.GetFileTypeAndInfo(CompareDocument.CompareDocumentIdentifier)?.Metadata.DefaultFileName;
            if (sourceFile != null && targetFile != null)
            {
                // The title combines the default document name with both display names, e.g.
                // "<default>: A.gvi & B.gvi". When only one side is given, the default name is
                // used alone.
                adjustedFileName = adjustedFileName + ": " + sourceFile.NameForDisplay + " & " + targetFile.NameForDisplay;
            }

            var qualifiedName = new QualifiedName(adjustedFileName);
            using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction("add new compare definition", TransactionPurpose.User))
            {
                // Avoiding the use of the generic method ComponentExtensions.AddNewFile<TFileType> to prevent the eventual instantiation of this
                // type in the current AppDomain which is shared among all instances of the application (which can result in different versions of
                // the same file type in the same AppDomain).
                var compareDocumentFileType = DocumentManager.FileTypeManager.GetFileTypeAndInfo("NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument");
                compareDefinitionFile = ComponentDefinitionExtensions.AddNewFile(ComponentDefinition, qualifiedName, compareDocumentFileType.Metadata, compareDocumentFileType.Value, ComponentDefinition.RootNamespace);
                compareDefinitionFile.Envoy.SetPersistent(false);
                transaction.Commit();
            }

            // The files are assigned after the transaction commits, directly on the definition and
            // outside any transaction.
            var compareDefinition = (CompareDefinition)compareDefinitionFile.Envoy.ReferenceDefinition;
            compareDefinition.SourceFile = sourceFile;
            compareDefinition.TargetFile = targetFile;

            return compareDefinitionFile;
        }

        private async Task TryLoadCompareFileAsync(ICompareFile compareFile, CommandLineArguments arguments, CompareDefinition compareDefinition)
        {
            ILockedSourceFile lockedSoureFile = null;
            try
            {
                lockedSoureFile = await compareFile.LoadAsync();
            }
            catch (EnvoyLoadException ex)
            {
                CompareErrorHandlingUtility.HandleOpenFileError(compareFile.StoragePath, compareFile, DocumentManager, Host, arguments, notifyBackgroundProcess: false, exception: ex);

                // The side is identified by Equals against the definition. If the same file object
                // sits on both sides, only the source side is cleared.
                if (compareFile.Equals(compareDefinition.SourceFile))
                {
                    compareDefinition.SourceFile = null;
                }
                else if (compareFile.Equals(compareDefinition.TargetFile))
                {
                    compareDefinition.TargetFile = null;
                }
            }
            finally
            {
                lockedSoureFile?.Dispose();
            }
        }

        /// <summary>
        /// Add the file to the project with the path specified
        /// </summary>
        /// <param name="filePath">The path of the file</param>
        internal async Task<ICompareFile> AddCompareFileToProjectAsync(string filePath)
        {
            // An empty path yields no file instead of an error, so a blank side stays empty.
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            ICompareFile compareFile = null;

            // get modelDefinitionType directly from file extension
            var fileTypeManager = Host.GetSharedExportedValue<IFileTypeManager>();
            BindingKeyword modelDefType;
            var extension = LongPath.GetExtension(filePath);
            var fileTypeInfo = fileTypeManager.GetFileTypeInfoForExtension(extension);
            // The model definition type is resolved in this order: registered extension, then
            // project file extension, then reading the file itself.
            if (fileTypeInfo != null)
            {
                modelDefType = fileTypeInfo.ModelDefinitionType;
            }
            else if (IsPathToProjectFile(filePath))
            {
                modelDefType = "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager";
            }
            else
            {
                // unfortunately we can not get model definition type from the file extension, so peek inside the file.
                modelDefType = await PeekInFileForModelDefinitionTypeAsync(filePath);
            }

            // An empty keyword from a failed peek reaches the unsupported branch below when no
            // engine matches it.
            var compareEngine = Host.GetSharedExportedValue<ICompareEngineManager>().GetBestDefinitionCompareEngineType(modelDefType);
            if (compareEngine is ProjectCompareEngineType)
            {
                // Project files get their own cloned host and skip the compare component.
                compareFile = await ProjectCompareFile.LoadProjectAsync(filePath, Host.CreateClone());
            }
            else if (compareEngine != null)
            {
                compareFile = AddFileInComponent(filePath, modelDefType);
            }
            else
            {
                // Should never come here because we have filtered the extension in the OpenFile dialog
                throw CompareExceptionHelper.FileTypeNotSupportedException(Host, modelDefType, filePath);
            }

            return compareFile;
        }

        private async Task<BindingKeyword> PeekInFileForModelDefinitionTypeAsync(string filePath)
        {
            // This stays Empty when the file cannot be read or parsed, because those exceptions
            // are swallowed below.
            BindingKeyword modelDefinitionType = BindingKeyword.Empty;

            var storageManager = Project.StorageManager;
            var options = new ModelParserOptions()
            {
                Name = storageManager.GetFileName(filePath),
            };

            var peekFile = SourceFile.CreateScratchSourceFile(Host);
            try
            {
                using (var stream = await storageManager.OpenReadStreamAsync(filePath, AsyncTaskPriority.Normal, System.Threading.CancellationToken.None))
                {
                    peekFile.LoadSynchronously(stream, options);
                }
            }
            // catch file type not supported exception here so that error gets caught in the main workflow
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            { }

            var definition = peekFile.MainDefinition;
            if (definition != null)
            {
                // The overriding type takes precedence, and the plain ModelDefinitionType is used
                // only when the overriding one is empty.
                modelDefinitionType = definition.OverridingModelDefinitionType;
                if (modelDefinitionType.IsEmpty())
                {
                    modelDefinitionType = definition.ModelDefinitionType;
                }
            }
            return modelDefinitionType;
        }

        private bool IsPathToProjectFile(string pathToFile)
        {
            var projectFileExtension = Project.GetProjectFileExtension(Host);
            // The extension match ignores case. A null extension yields false through the ??
            // operator.
            return (LongPath.GetExtension(pathToFile)?.Equals(projectFileExtension, StringComparison.CurrentCultureIgnoreCase)) ?? false;
        }

        /// <summary>
        /// Using the provided path, look in the component for an existing namespace or create a new namespace where we can store the model
        /// </summary>
        /// <param name="filePath"> File path is used to look through all the namespaces to see if one has a file that has the same path as specified </param>
        /// <param name="existingFile"> Reference which contains an existing investigator model if the file was already in one of the namespaces </param>
        /// <returns> The namespace where we want to store this new investigator model </returns>
        internal Envoy GetOrCreateNamespaceToHostFile(string filePath, out Envoy existingFile)
        {
            existingFile = null;

            var namespaces = ComponentDefinition.GetDescendantComponentNamespaces();
            Envoy newNamespace = null;
            var fileName = LongPath.GetFileName(filePath);

            // Iterate over all namespace to see if we have a model from the specified file path. This is necessary to allow files with multiple investigator models.
            foreach (var member in namespaces)
            {
                var filesInMember = member.Components.OfType<Envoy>();
                var shouldNamespaceBeReused = false;
                // A namespace is reused only if it holds no file with the same file name. A
                // same-name file with a different full path disqualifies it, so dir1/Main.gvi and
                // dir2/Main.gvi end up in different namespaces. A matching full path returns the
                // existing file instead.
                foreach (var file in filesInMember.Where(x => x.FileName() == fileName))
                {
                    shouldNamespaceBeReused = true;
                    if (file.GetFilePath() == filePath)
                    {
                        existingFile = file;
                        return member;
                    }
                }
                if (!shouldNamespaceBeReused)
                {
                    member.TransactionManager.BackgroundEditsAllowed = false;
                    return member;
                }
            }

            // if we can not find an existing namespace with this file, create a new namespace to host the new file.
            using (var trans = ComponentDefinition.TransactionManager.BeginTransaction("CreateNamespace", TransactionPurpose.User))
            {
                // The namespace is named by a GUID without hyphens, e.g.
                // 0f8fad5b-d9cb-469f-a165-70867728950e becomes 0f8fad5bd9cb469fa16570867728950e,
                // which gives a unique 32-character name.
                newNamespace = ComponentDefinition.AddNewNamespace(Guid.NewGuid().ToString().Replace("-", string.Empty), ComponentDefinition.RootNamespace);
                trans.Commit();
                newNamespace.TransactionManager.BackgroundEditsAllowed = false;
            }
            return newNamespace;
        }

        /// <summary>
        /// Analyze command line arguments to update the <see cref="DocumentFilterViewModel"/>.
        /// </summary>
        /// <param name="compareEngine">The <see cref="IDefinitionCompareEngine"/> to produce the <see cref="DocumentFilterViewModel"/> in <see cref="CompareDocument"/></param>
        /// <param name="arguments">The <see cref="CommandLineArguments"/> to setup <see cref="DocumentFilterViewModel"/> for report generation. </param>
        /// <param name="userSettings">The <see cref="CompareDocumentUserSettings"/> which has the <see cref="DocumentFilterViewModel"/> to be initialized</param>
        internal static void TryGetCompareDocumentUserSettings(IDefinitionCompareEngine compareEngine, CommandLineArguments arguments, CompareDocumentUserSettings userSettings)
        {
            // The filter view model is created when missing so that the engine and the
            // command-line filters always have an instance to update.
            if (userSettings.DocumentFilterViewModel is null)
            {
                userSettings.DocumentFilterViewModel = new DocumentFilterViewModel();
            }

            // DocumentFilterViewModel would be created by the IDefinitionCompareEngine
            ICompareResultDocumentFilterViewModel create = userSettings.DocumentFilterViewModel;
            compareEngine.UpdateCompareResultFilterViewModel(ref create);

            if (arguments != null)
            {
                string boolString;
                var usePreferences = true;
                if (arguments.TryGetArgument(CommandParameters.UsePreferences, out boolString))
                {
                    try
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any case, with
                        // surrounding whitespace. Any other text is reported as
                        // WrongPreferenceArgumentsException.
                        usePreferences = Convert.ToBoolean(boolString, CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                        throw CompareExceptionHelper.WrongPreferenceArgumentsException;
                    }
                }
                else if (arguments.ContainsArgument(CommandParameters.Report))
                {
                    // If a user does not specify if preferences are to be used then don't use for this Compare Report Generation
                    usePreferences = false;
                }

                if (!usePreferences)
                {
                    userSettings.DocumentFilterViewModel.SetIsFilterOffByNonUser(true);
                }

                string excludeString;
                if (arguments.TryGetArgument(CommandParameters.FilterExclude, out excludeString))
                {
                    // Entries are split on commas with empty entries dropped, so "a,,b" yields "a"
                    // and "b". Spaces are kept, so "a, b" yields "a" and " b".
                    var filteripsToExclude = excludeString.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (!FilterViewModelHelper.InitializeFiltersByCommandLine(filteripsToExclude, userSettings.DocumentFilterViewModel as DocumentFilterViewModel))
                    {
                        throw CompareExceptionHelper.WrongFilterArgumentsException(excludeString);
                    }
                }
            }
        }

        private MessageBoxResult ShowRefreshDialogIfNeeded(ICompareFile sourceFile, ICompareFile targetFile)
        {
            string msg;
            ICompareFile compareFile;
            // Neither file being open in a compare document means there is nothing to reload, so
            // OK is returned without prompting and callers go on to add the files.
            if (sourceFile is not null && targetFile is not null)
            {
                var sourceName = sourceFile.NameForDisplay;
                var targetName = targetFile.NameForDisplay;
                msg = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RefreshFileMessageBothFilesChangedVersion, sourceName, targetName);
            }
            else if (sourceFile is not null || targetFile is not null)
            {
                compareFile = sourceFile ?? targetFile;
                if (compareFile is not null)
                {
                    msg = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.RefreshFileMessageSingleFileChangedVersion, compareFile.NameForDisplay);
                }
                else
                {
                    return MessageBoxResult.OK;
                }
            }
            else
            {
                return MessageBoxResult.OK;
            }

            // If the host has no window, the dialog is shown without an owner.
            var window = NationalInstruments.Shell.ShellApplication.Current.GetWindowsForHost(Host).FirstOrDefault();
            window?.Activate();

            return (MessageBoxResult)new NIMessageBox { OkayButtonText = LocalizedStrings.RefreshFileMessageBoxReloadButtonText, Owner = window, MessageBoxText = msg, Caption = LocalizedStrings.RefreshFileMessageBoxCaption, Button = NIMessageBoxButton.OKCancel }.Show();
        }

        /// <summary>
        /// Return an <see cref ="ICompareFile"/> if a compare document with this specified file is already opened.
        /// </summary>
        /// <param name="filePath">file path of the document</param>
        private ICompareFile TryGetCompareFileIfAlreadyOpened(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                foreach (var document in DocumentManager.OpenDocuments)
                {
                    var definition = (document as CompareDocument)?.Definition;
                    // string.Equals is ordinal and case-sensitive, so the same path written with
                    // different casing is not recognized as already open. The first open document
                    // that matches wins, and its source side is checked before its target.
                    if (filePath.Equals(definition?.SourceFile?.StoragePath))
                    {
                        return definition.SourceFile;
                    }
                    if (filePath.Equals(definition?.TargetFile?.StoragePath))
                    {
                        return definition.TargetFile;
                    }
                }
                return null;
            }
            return null;
        }

        private void CreateCompareTargetAndComponent()
        {
            using (var trans = Project.TransactionManager.BeginTransaction("add compare target", TransactionPurpose.NonUser))
            {
                _compareTarget = Project.AddNewScope(CompareTarget.ModelDefinitionTypeKeyword);

                // Mark the compare target as "AnyTarget".
                ((IQualifiedScopeService)_compareTarget).Envoy.AddBindingKeyword("AnyTarget");

                // Every namespace and file the manager adds later goes into this component, so
                // this must run in the constructor before anything else is used.
                var compareComponentFile = ComponentCreator.CreateComponent(((IQualifiedScopeService)_compareTarget).Envoy, new QualifiedName(CompareComponentName), "Source", new QualifiedName(CompareComponentDefaultNamespaceName));
                ComponentDefinition = compareComponentFile.Envoy.GetAssociatedComponentDefinition();

                trans.Commit();
            }
        }

        private ICompareFile AddFileInComponent(string filePath, BindingKeyword modelDefinitionType)
        {
            var investigatorNamespace = GetOrCreateNamespaceToHostFile(filePath, out var existingFile);

            if (existingFile is null)
            {
                // Get the reference for the newly added file from the namespace we just found or created
                return ReferencedFileServiceWrapper.Create(ComponentDefinition.AddExistingFile(investigatorNamespace, filePath, modelDefinitionType).GetReferencedFileService());
            }
            // A file whose path is already in a namespace is reused, not added a second time.
            return ReferencedFileServiceWrapper.Create(existingFile.GetReferencedFileService());
        }

        private void AnalyzeCommandLineArguments(ICompareFile leftFile, ICompareFile rightFile, CommandLineArguments arguments, CompareDocumentUserSettings userSettings)
        {
            // With no file on either side, user settings keep their defaults and no engine is
            // created.
            var file = leftFile ?? rightFile;
            if (file is null)
            {
                return;
            }
            // Types are compared only when both sides exist. A single side is checked only for
            // support.
            ThrowIfFileTypesAreNotSameAndSupported(leftFile, rightFile);

            var compareEngineType = CompareEngineManager.GetBestDefinitionCompareEngineType(file.ModelDefinitionType);
            var compareEngine = compareEngineType.CreateDefinitionCompareEngine();
            TryGetCompareDocumentUserSettings(compareEngine, arguments, userSettings);
        }

        private void ThrowIfFileTypesAreNotSameAndSupported(ICompareFile file, ICompareFile otherFile)
        {
            if (!AreFilesTheSameType(file, otherFile))
            {
                throw CompareExceptionHelper.FileTypeNotSameException;
            }

            // Every call shown passes at least one non-null file, so fileToCheck is not null here.
            var fileToCheck = file ?? otherFile;
            if (!CompareEngineManager.IsFileTypeSupportedByCompare(fileToCheck.OverridingModelDefinitionType))
            {
                throw CompareExceptionHelper.FileTypeNotSupportedException(Host, fileToCheck);
            }
        }

        internal static bool AreFilesTheSameType(ICompareFile leftFile, ICompareFile rightFile)
        {
            // This is true when either file is null. It is false only when both exist and their
            // overriding model definition types differ.
            return !(leftFile is not null && rightFile is not null && leftFile.OverridingModelDefinitionType != rightFile.OverridingModelDefinitionType);
        }

        private async Task<ICompareFile> TryRefreshOneSideAsync(ICompareFile fileToRefresh, CommandLineArguments arguments)
        {
            try
            {
                await CompareDocument.RefreshSourceFileReferenceAsync(fileToRefresh, DocumentManager);
                return fileToRefresh;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Refresh failures are reported and then turned into a null side.
                CompareErrorHandlingUtility.HandleRefreshError(fileToRefresh, DocumentManager, Host, arguments, notifyBackgroundProcess: false, exception: ex);
            }
            return null;
        }

        private async Task<ICompareFile> TryAddCompareFileAsync(string filePath, CommandLineArguments arguments)
        {
            try
            {
                return await AddCompareFileToProjectAsync(filePath);
            }
            catch (CompareException ex)
            {
                // Only CompareException is shown and turned into null. Other exceptions propagate.
                CompareErrorHandlingUtility.ShowCompareErrorMessage(ex.Message, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, Host, arguments, true, ex);
            }
            return null;
        }

        internal static readonly string CompareComponentName = LocalizationHelpers.NotLocalized("ComparedFiles.gcomp");
        internal static readonly string CompareComponentDefaultNamespaceName = LocalizationHelpers.NotLocalized("ComparedFiles");
    }
}
