using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;
using FileUtilities = NationalInstruments.Restricted.MultirateDiagram.Base.Core.FileUtilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Manage project relative files
    /// </summary>
    public static class ProjectRelativeFiles
    {
        /// <summary>
        /// Determine if the blocking BrowseForFile dialog is active.  This indicates that
        /// a re-entrant call to ProcessFileSelection occurred in the same stack frame which
        /// implies the event handler was called due to the BrowseForFile dialog rendering, NOT
        /// the user making a selection.  I know this is a horrific hack, but it is what we
        /// have to do to work around this problem with a combobox with dynamic content.
        /// The handler may be called at unexpected times and we need to guard against re-entry
        /// </summary>
        private static bool _browseActive;

        /// <summary>
        /// This sentinel indicates that the user has selected the browse entry
        /// </summary>
        private static readonly QualifiedName _browseSentinel =
            QualifiedName.Parse(@"BrowseSentinel_32AED8C09B2145668E6A04AE2ED4DC05");

        /// <summary>
        /// Get list of files in the project with the given file extension
        /// </summary>
        public static ProjectFilesListLookupCollection ListOfFilesInProject(Element element, string fileExtension)
        {
            // Returns an empty collection when the element belongs to no project.
            var filesList = new ProjectFilesListLookupCollection();

            var project = Project.GetProject(element);
            project?.ForEachDescendantOfType<ExternalFileType>(
                externalFile => AddFile(externalFile, fileExtension, filesList));                      

            return filesList;
        }

        private static void AddFile(ExternalFileType externalFile, string fileExtension,
            ProjectFilesListLookupCollection filesList)
        {
            // External files with no referencing envoy are skipped.
            var envoy = externalFile.ReferencingEnvoy;
            if (envoy != null)
            {
                // This is a case-insensitive suffix test on the last name segment, so ".csv"
                // matches "Data.CSV".
                if (envoy.Name.Last.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    var absoluteQualifiedName = envoy.MakeAbsoluteQualifiedName();
                    // Becomes an empty string when the name does not resolve to an external file.
                    var absolutePath = ConvertToAbsolutePath(envoy.Target, absoluteQualifiedName);
                    // Duplicates are detected by display path. Every unresolved file maps to an
                    // empty string, so only the first of those is listed.
                    if (!filesList.Contains(absolutePath))
                    {
                        filesList.Add(new ProjectFileToDisplayStringMapping
                        {
                            DisplayString = absolutePath,
                            EnumValue = absoluteQualifiedName
                        });
                    }
                }
            }            
        }

        /// <summary>
        /// Browse for a file and add it to the active project.  Return its envoy on success
        /// and null on failure
        /// </summary>
        public static Envoy BrowseAndAddFileToProject(ICompositionHost host,
            string browseDialogTitle, string browseDialogFilter)
        {
            Envoy envoy = null;

            // With no document manager, no dialog is shown and null is returned.
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            if (documentManager != null)
            {
                var filepath = FileUtilities.BrowseForFile(browseDialogTitle, browseDialogFilter);

                // A null or empty path returns null without touching the project.
                if (!string.IsNullOrEmpty(filepath))
                {
                    var projectExplorerViewModel =
                        ProjectExplorerViewModelUtilities.GuessProjectExplorerViewModel(documentManager.ActiveProject);
                    // Checked before any transaction starts, so a refused file leaves the project
                    // unchanged and only shows a message.
                    var addItemReturnValue = projectExplorerViewModel.RootItem.CanAddItem(LongPath.GetFileName(filepath),
                        filepath, false, false);
                    if (addItemReturnValue == CanAddItemReturnValues.Success)
                    {
                        // Commit runs only after AddExternalFile returns. If the add throws, the
                        // scope is disposed without a commit.
                        using (var scope = documentManager.ActiveProject.TransactionManager.BeginTransaction(
                            "Add File To Project", TransactionPurpose.User))
                        {
                            envoy = documentManager.ActiveProject.AddExternalFile(documentManager.ActiveProject.ActiveTarget, filepath);
                            scope.Commit();
                        }
                    }
                    else
                    {
                        // After the message, envoy stays null and null is returned.
                        NIMessageBox.Show(ProjectItemViewModel.CanAddItemReturnValuesToString(addItemReturnValue));
                    }
                }
            }

            return envoy;
        }

        /// <summary>
        /// Convert the qualified name into actual path string.
        /// </summary>
        /// <param name="targetScopeService">Target qualified name service</param>
        /// <param name="qualifiedName">Qualified name</param>
        /// <returns>Name in a path string form</returns>
        public static string ConvertToAbsolutePath(ITargetScopeService targetScopeService, QualifiedName qualifiedName)
        {
            // Only the first embedded-definition reference envoy is considered.
            var resolvedEnvoy =
                targetScopeService.TargetScope.Resolve(qualifiedName, new NationalInstruments.Linking.ResolveOptions(NationalInstruments.Linking.AutoResolveModes.None)).FirstOrDefault(e => e.IsEmbeddedDefinitionReferenceEnvoy());
            var externalFile = resolvedEnvoy?.ReferenceDefinition as ExternalFileType;
            // Never null: an empty string is returned when nothing resolves or the definition is
            // not an external file.
            return externalFile?.StoragePath ?? string.Empty;
        }

        /// <summary>
        /// Handle the selected file in the ComboBox drop-down 
        /// </summary>
        public static void ProcessFileSelection(ViewModelBase viewModel, ProjectFilesListLookupCollection projectFiles,
            QualifiedName selectedFile,
            ICompositionHost host, Action<QualifiedName> fileSelectedHandler, string fileNamePropertyName,
            string dialogTitle, string fileFilter)
        {
            // Drops every selection raised while a browse is in progress, including those raised
            // by the combobox re-rendering under the dialog. The flag is static, so this holds
            // across all callers.
            if (_browseActive)
                return;

            if (selectedFile == _browseSentinel)
            {
                // Set before the modal dialog opens. It is cleared right after success, or after
                // rendering when nothing was added.
                _browseActive = true;
                try
                {
                    var envoy = BrowseAndAddFileToProject(host, dialogTitle, fileFilter);
                    if (envoy != null)
                    {
                        var absoluteQualifiedName = envoy.MakeAbsoluteQualifiedName();
                        // Inserted first, with only the last name segment as display text. Listed
                        // entries use absolute paths, so Contains by path will not match this one.
                        projectFiles.Insert(0,
                            new ProjectFileToDisplayStringMapping
                            {
                                DisplayString = absoluteQualifiedName.Last,
                                EnumValue = absoluteQualifiedName
                            });
                        // The handler runs while the flag is still set, so selection events it
                        // triggers are ignored.
                        fileSelectedHandler(absoluteQualifiedName);
                        _browseActive = false;
                    }
                    else
                    {
                        // The flag stays set until this deferred action runs, so events raised while
                        // the combobox redraws are ignored. The property-changed notification makes
                        // bindings read back the current file name.
                        host.Dispatcher.BeginInvoke(PlatformDispatcherPriority.Render, PlatformDispatcher.AsyncOperationAlwaysValid,
                            new Action(
                                () =>
                                {
                                    // the Window subsystem will clobber this control's state when it expands it and 
                                    // a new item was not selected.  Use Dispatcher.BeginInvoke to invoke the following 
                                    // code at a later time after the rendering process has completed
                                    viewModel.OnPropertyChanged(fileNamePropertyName);
                                    _browseActive = false;
                                }), "ProcessFileSelection");
                    }
                }
                catch
                {
                    _browseActive = false;
                    throw;
                }
            }
            else
            {
                // Ordinary selections go straight to the handler.
                fileSelectedHandler(selectedFile);
            }
        }
    }
}
