/*
 * Helpers for component editor commands: they check whether a component can import files or be
 * built into a distribution, show message boxes for a build already in progress and for a
 * read-only file, build the palette part of the configuration pane, import files picked in a
 * storage dialog, and create a distribution document that holds given components. The palette pane
 * adds a grid group with one row per valid associated palette, then a separate group holding the
 * create button. Creating a distribution runs two transactions in order: the first adds the
 * distribution envoy, then its document is opened and member content types are resolved, and the
 * second adds the members.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    public static class ComponentCommandUtilities
    {
        /// <summary>
        /// Determines whether a specified <see cref="ComponentDefinition"/> can import files.
        /// </summary>
        /// <param name="componentDefinition">The <see cref="ComponentDefinition"/> on which to create a file dependency.</param>
        /// <returns><see langword="true"/> if the <paramref name="componentDefinition"/> can import files otherwise <see langword="false"/>.</returns>
        internal static bool CanImportFiles(this ComponentDefinition componentDefinition)
        {
            // A null definition gives a null envoy, so the result is false; otherwise the envoy
            // and its project must both be saved and the document unlocked.
            var targetEnvoy = componentDefinition?.ReferencingEnvoy;
            return targetEnvoy != default && !targetEnvoy.IsNewAndUnsaved && !componentDefinition.IsDocumentLocked() && !targetEnvoy.Project.IsNewAndUnsaved;
        }

        internal static void PromptCompileInProgress(string filename)
        {
            // A null or empty filename picks the message that has no path in it; otherwise the
            // filename is formatted into the message with the current culture.
            NIMessageBox.Show(
            string.IsNullOrEmpty(filename) ? BuildQueueStrings.BuildAlreadyInProgressMessageWithEmptyOutputPath : string.Format(CultureInfo.CurrentCulture, BuildQueueStrings.BuildAlreadyInProgressMessage, filename),
            BuildQueueStrings.BuildAlreadyInProgressTitle);
        }

        internal static void CreatePaletteConfigurationPaneContent(
            ICommandPresentationContext context,
            ComponentConfigurationViewModel configurationViewModel)
        {
            // A null view model adds nothing to the pane.
            if (configurationViewModel is null)
            {
                return;
            }

            // A subtype without palette file support adds nothing, not even the create button.
            if (!configurationViewModel.ComponentConfiguration.ComponentSubtype.SupportsPaletteFileCreation)
            {
                return;
            }

            // Filtering comes before counting so the grid's row count equals the number of rows
            // added in the loop below.
            List<Envoy> associatedPalettes = configurationViewModel.AssociatedPalettes.Where(e => e.IsValidState()).ToList();
            using (context.AddGroup(ComponentCommands.PaletteFileOperationGroupCommand, GetPaletteFileGridLayoutFactory(associatedPalettes.Count)))
            {
                // One factory instance is shared by the edit and remove buttons of every row.
                ButtonFactory buttonFactory = new ButtonFactory
                {
                    CreateLabel = false,
                    ShowContentLabel = false,
                    Padding = new SMThickness(2),
                    Margin = new SMThickness(5, 0, 0, 0),
                    ShowToolTip = true,
                };
                // Ordered by last name segment; each palette adds a label, an edit button and a
                // remove button, filling the grid's three columns in order, so two palettes give
                // two rows and six items.
                foreach (Envoy palette in associatedPalettes.OrderBy(e => e.Name.Last))
                {
                    context.Add(new ShellCommandInstance(ComponentCommands.PaletteFileNameLabelCommand, palette), new StaticTextFactory
                    {
                        CreateLabel = false,
                        TextVerticalAlignment = VerticalAlignment.Center,
                    });

                    context.Add(new ShellCommandInstance(ComponentCommands.EditPaletteFileCommand, palette), buttonFactory);
                    context.Add(new ShellCommandInstance(ComponentCommands.RemovePaletteFileCommand, palette), buttonFactory);
                }
            }

            // This group is added even when no palettes are associated, so the create button
            // always appears for supporting subtypes.
            using (context.AddGroup(ComponentCommands.CreatePaletteFileGroupCommand, GetPaletteCreationLayoutFactory()))
            {
                context.Add(new ShellCommandInstance(ComponentCommands.CreatePaletteFileCommand, configurationViewModel), ButtonFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// The star first column takes the spare width for the palette name, and the two auto
        /// columns size to the edit and remove buttons.
        /// </summary>
        private static GridLayoutFactory GetPaletteFileGridLayoutFactory(int numberOfRows)
        {
            List<ColumnDefinition> columnDefinitions = new List<ColumnDefinition>();
            columnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            columnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            columnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            return new GridLayoutFactory
            {
                NumberOfRows = numberOfRows,
                CreateLabel = false,
                ColumnDefinitions = columnDefinitions,
            };
        }

        /// <summary>
        /// A single star column with no spacing lets the create button take the full width.
        /// </summary>
        private static NColumnLayoutFactory GetPaletteCreationLayoutFactory()
        {
            return new NColumnLayoutFactory
            {
                NumberOfColumns = 1,
                CreateLabel = false,
                ColumnDefinitions = new List<ColumnDefinition>() { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
                ColumnSpacing = 0,
            };
        }

        /// <summary>
        /// Gives null when the site is null, the active document is not a component document, or
        /// either link in the chain is null.
        /// </summary>
        internal static ComponentConfigurationViewModel GetActiveConfiguration(DocumentEditSite site)
        {
            return (site?.ActiveDocument as ComponentDocument)?.ComponentEditorViewModel?.InEditConfigurationViewModel;
        }

        /// <summary>
        /// Browses and adds file reference async.
        /// </summary>
        /// <param name="componentDefinition">The <see cref="ComponentDefinition"/> on which to create a file dependency.</param>
        /// <param name="parentEnvoy">The parent envoy into which to import the file.</param>
        /// <param name="editSite">The edit site to get the service provider.</param>
        internal static async Task BrowseAndAddFileReferencesAsync(ComponentDefinition componentDefinition, Envoy parentEnvoy, DocumentEditSite editSite)
        {
            // Shows the file dialog
            var project = parentEnvoy.Project;
            // The host's dispatcher is passed to the prompt, and the completion callback is
            // invoked through it.
            var host = parentEnvoy.Host;

            // The dialog allows several files, always returns a stream, and targets the project's
            // storage manager so files can be imported.
            PromptForStorageNameOptions promptForStorageNameOptions = new PromptForStorageNameOptions()
            {
                Title = Resources.LocalizedStrings.ImportExistingFile_BrowseDialog_Title,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.AlwaysReturn,
                MultiSelect = true,
                PromptForOpen = true,
                AllowImport = true,
                TargetStorageManager = project.StorageManager,
                InitialDirectory = string.Empty,
            };

            // The busy state covers both the dialog and the import, and is cleared on dispose even
            // if either throws.
            using (editSite.SetBusy())
            {

                // This wraps the callback-based prompt so it can be awaited. The exception
                // argument is passed on to the awaiting caller, and a cancelled prompt gives no files.
                TaskCompletionSource<IEnumerable<FileStreamInfo>> promptComplete = new TaskCompletionSource<IEnumerable<FileStreamInfo>>();
                // The callback must complete the task exactly once; a second SetResult or
                // SetException would throw.
                project.StorageManager.PromptForStorageName(
                    promptForStorageNameOptions,
                    host.Dispatcher,
                    (localFileInfos, exception) =>
            {
                if (exception != null)
                {
                    promptComplete.SetException(exception);
                }
                else
                {
                    promptComplete.SetResult(localFileInfos ?? Enumerable.Empty<FileStreamInfo>());
                }
            });
                // Awaiting rethrows any exception the prompt reported through the callback.
                var fileInfos = await promptComplete.Task;

                // The dialog has been shown and a file has been selected.
                // Attach the selected file to the dependency.
                if (fileInfos.Any())
                {
                    // Import runs only when at least one file was chosen, so a cancelled dialog
                    // makes no import call.
                    await ComponentViewModelHelpers.ImportFilesAsync(parentEnvoy, fileInfos, componentDefinition);
                }
            }
            
        }

        internal static void PromptReadOnlyError(string path)
        {
            // The path is formatted into the read-only message, under the platform's save-error
            // title.
            NIMessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.ComponentCompileFile_ReadOnlyError, path), 
                NationalInstruments.PlatformFramework.Resources.LocalizedStrings.DocumentManager_Error_SaveErrorTitle);
        }

        /// <summary>
        /// Create a distribution document for the specified components with all of the components added to the
        /// distribution
        /// </summary>
        /// <param name="componentEnvoys">Component envoys to add to distribution</param>
        /// <param name="renameNewDistributionMode">Defines the rename mode of the new distribution.</param>
        /// <returns>The <see cref="DistributionDocument"/> for the new distribution</returns>
        public static async Task<DistributionDocument> CreateDistributionFromComponentsAsync(IEnumerable<Envoy> componentEnvoys, RenameNewDistributionMode renameNewDistributionMode)
        {
            // A null or empty sequence returns null; the first envoy supplies the project and the
            // new distribution's name.
            var firstEnvoy = componentEnvoys?.FirstOrDefault();
            if (firstEnvoy is null)
            {
                return null;
            }

            var fileTypeInfo = firstEnvoy.Project.FileTypeManager.GetFileTypeAndInfo(DistributionDefinition.ModelDefinitionTypeKeyword);
            Envoy distributionEnvoy;
            DistributionDefinition dist;
            using (var transaction = firstEnvoy.Project.TransactionManager.BeginTransaction("Adding distribution to the project", TransactionPurpose.User))
            {
                // For a first component whose last name segment is "Motor.ext", this gives "Motor"
                // followed by the distribution file type's extension.
                var newDistName = LongPath.GetFileNameWithoutExtension(firstEnvoy.Name.Last) + fileTypeInfo.Metadata.FileExtension;
                var createInfo = EnvoyCreateInfo.CreateForNew(DistributionDefinition.ModelDefinitionTypeKeyword, new QualifiedName(newDistName));
                // The new envoy is added under the project's null target, not under the
                // component's target.
                distributionEnvoy = fileTypeInfo.Value.AddNewEnvoy(firstEnvoy.Project.NullTarget.Envoy, createInfo).Envoy;
                dist = (DistributionDefinition)distributionEnvoy.ReferenceElement;

                // The tag decides where the rename of the new item starts: in the files pane or in
                // the document tab.
                if (renameNewDistributionMode == RenameNewDistributionMode.RenameInFilesPane)
                {
                    transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
                }
                else
                {
                    transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemInDocumentTabTag));
                }

                transaction.Commit();
            }

            // The document is opened only after the first transaction commits, so the envoy
            // already exists in the project.
            var newDistDoc = (DistributionDocument)distributionEnvoy.EditDocument();
            // ToList keeps one set of info objects, so the ones awaited below are the same ones
            // later added to the distribution.
            var initializationInformation = componentEnvoys.Select(e => DistributionMemberContentTypeInitializationInfo.Create(e, dist)).ToList();
            // All default content type ids are resolved together before the second transaction
            // opens, so nothing is awaited while it is open.
            await Task.WhenAll(initializationInformation.Select(i => i.GetDefaultDistributionMemberContentTypeIdAsync()));

            using (var transaction = dist.TransactionManager.BeginTransaction("Add components to distribution", TransactionPurpose.User))
            {
                foreach (var itemInfo in initializationInformation)
                {
                    dist.AddItemToDistribution(itemInfo);
                }

                transaction.Commit();
            }

            // Clears the distribution's transaction history after both commits, so these additions
            // are not left as steps in it.
            dist.TransactionManager.DiscardAllTransactions();
            return newDistDoc;
        }

        /// <summary>
        /// Check if a distribution would be buildable for the specified component.
        /// Checks if the component is in a project that a distribution can be created or added to and
        /// the component type is supported as a target type of a distribution member
        /// </summary>
        public static bool DistributionWouldBeBuildable(Envoy componentEnvoy)
        {
            // Null, unrooted, and by-reference-root components can never be built into a
            // distribution.
            if (componentEnvoy is null ||
                !componentEnvoy.Rooted ||
                componentEnvoy.IsAssociatedWithByReferenceRoot())
            {
                return false;
            }

            // When no owning project envoy is found, the target check is skipped instead of
            // failing.
            var componentProject = (componentEnvoy.GetOwningTrueTargetScope() as IQualifiedScopeService)?.Envoy;
            if (componentProject != default && !PackageBuildHelpers.DoesTargetSupportDistributions(componentProject))
            {
                return false;
            }

            // The component type only has to resolve; its value is not used, since every type is
            // accepted.
            if (!ComponentEnvoyExtensions.TryGetComponentTypeUnsafe(componentEnvoy, out var componentType))
            {
                return false;
            }

            // All component types are supported as distribution members.
            return true;
        }
    }
}
