using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Helper class for component creation operations.
    /// </summary>
    public static class ComponentEditorViewModelHelpers
    {
        /// <summary>
        /// Add a new component to a parent folder in the project under a default target, if specified.
        /// </summary>
        /// <param name="results">The results of the add new component dialog.</param>
        public static void AddNewComponent(AddNewComponentDialogResults results)
        {
            AddNewComponentCore(results, string.Empty, true);
        }

        /// <summary>
        /// Add a new component to a parent folder in the project under a default target, if specified.
        /// </summary>
        /// <param name="results">The results of the add new component dialog.</param>
        /// <param name="parentFolderRelativePath">The target parent folder for the new component.</param>
        public static void AddNewComponent(AddNewComponentDialogResults results, string parentFolderRelativePath)
        {
            AddNewComponentCore(results, parentFolderRelativePath, true);
        }

        /// <summary>
        /// Add a new component to a parent folder in the project under a default target, if specified.
        /// </summary>
        /// <param name="results">The results of the add new component dialog.</param>
        /// <param name="parentFolderRelativePath">The target parent folder for the new component.</param>
        /// <param name="editDocument">Whether or not to bind and open a document.</param>
        public static void AddNewComponent(AddNewComponentDialogResults results, string parentFolderRelativePath, bool editDocument)
        {
            AddNewComponentCore(results, parentFolderRelativePath, editDocument);
        }

        /// <summary>
        /// Add a new component to a parent folder on the supplied target envoy.
        /// </summary>
        /// <param name="parentFolderPath">The target parent folder for the new component.</param>
        /// <param name="editDocument">Whether or not to bind and open a document.</param>
        /// <param name="targetEnvoy">The target envoy.</param>
        /// <param name="project">The project in which the new component will be added.</param>
        /// <param name="createOptions">The options to select subitems to be included in the new component.</param>
        public static void AddNewComponent(string parentFolderPath, bool editDocument, Envoy targetEnvoy, Project project, ComponentCreateOptions createOptions)
        {
            AddNewComponentCore(parentFolderPath, editDocument, targetEnvoy, project, createOptions);
        }

        /// <summary>
        /// Checks if the results from the dialog are valid.
        /// </summary>
        /// <param name="results">The results of the new component dialog.</param>
        /// <returns>True if a new component needs to be created, false otherwise.</returns>
        public static bool ShouldNewComponentBeCreated(AddNewComponentDialogResults results)
        {
            return !results.Canceled && results.Target != null && results.ComponentSubtype != null;
        }

        /// <summary>
        /// Add a new component to a parent folder under a default target, if specified, and
        /// creates overloads in the new component for the envoys in the project that were
        /// dragged to create the new component.
        /// </summary>
        /// <param name="results">The results of the add new component dialog.</param>
        /// <param name="envoysToReparent">
        /// The corresponding envoys for the project items dragged to create the new component.
        /// This cannot be null.
        /// </param>
        /// <param name="editSite">The edit site.</param>
        /// <returns>
        /// True if a new component needed to be created, false otherwise.
        /// </returns>
        public static async Task<bool> AddNewComponentAndReparentEnvoysAsync(
            AddNewComponentDialogResults results,
            IEnumerable<Envoy> envoysToReparent,
            DocumentEditSite editSite)
        {
            if (!ShouldNewComponentBeCreated(results))
                return false;

            Envoy targetEnvoy = results.Target.Envoy;

            // Items dragged from different folders yield an empty path, which the overloads
            // without a folder also pass. envoysToReparent must hold at least one envoy, since the
            // helper calls First on it.
            string parentFolderRelativePath = CalculateComponentParentFolderRelativePath(envoysToReparent.Select(e => ProjectExplorerViewModelUtilities.GetProjectItemViewModel(e, editSite)));

            ILockedSourceFile componentLockedSourceFile;

            // The component is created in its own NonUser transaction on the target, so this
            // creation step is not a separate user-visible undo entry, unlike AddNewComponentCore.
            using (IActiveTransaction transaction = targetEnvoy.TransactionManager.BeginTransaction("create component on target", TransactionPurpose.NonUser))
            {
                var createOptions = results.CreateOptions(parentFolderRelativePath);
                componentLockedSourceFile = ComponentCreator.CreateComponent(targetEnvoy, createOptions);
                transaction.Commit();
            }

            Envoy componentEnvoy = componentLockedSourceFile.Envoy;

            ComponentDefinition componentDefinition = ComponentEnvoyExtensions.GetAssociatedComponentDefinition(componentEnvoy);

            IList<ILockedSourceFile> filesToClose = new List<ILockedSourceFile>();
            // Only the names of the dragged envoys are kept, because reparenting returns new
            // duplicated envoys; the later steps match those duplicates by last name part. Two
            // dragged items with the same last name collapse to one entry here.
            HashSet<string> originalEnvoyNames = envoysToReparent.Select(envoy => envoy.Name.Last).ToHashSet();

            using (editSite.SetBusy())
            {
                // With dependencies, the set to reparent is replaced by the owners directly under
                // the default component, so it includes the dragged items plus every unambiguous
                // referenced-file dependency found transitively.
                if (results.IncludeDependencies)
                    envoysToReparent = await GetDependenciesInDefaultComponentAsync(envoysToReparent, filesToClose);

                IEnumerable<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys = null;
                try
                {
                    lockedSourceFilesOfDuplicatedEnvoys = await componentDefinition.ReparentAndRefactorAsync(envoysToReparent.ToList(), componentDefinition.RootNamespace);

                    SetTopLevelEnvoy(componentDefinition, originalEnvoyNames, lockedSourceFilesOfDuplicatedEnvoys);

                    if (results.IncludeDependencies)
                        SetDependenciesAsNotExported(componentDefinition, originalEnvoyNames, lockedSourceFilesOfDuplicatedEnvoys);

                    foreach (ILockedSourceFile lsf in lockedSourceFilesOfDuplicatedEnvoys)
                        await lsf.SaveFileIfNecessaryAsync();
                }
                finally
                {
                    // Both the duplicated files and the files opened only to walk dependencies
                    // stay locked until reparenting is done; they are released here even if
                    // reparenting or saving throws. The component's own locked file is released
                    // later.
                    lockedSourceFilesOfDuplicatedEnvoys?.DisposeAll();
                    filesToClose.DisposeAll();
                }
            }

            var documentManager = targetEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
            Document document = null;
            // The document is bound while componentLockedSourceFile is still held, so the
            // definition can be rooted; disposing first would lose that lock.
            if (componentEnvoy.Rooted)
            {
                // Need to have the source file locked so that the definition can be rooted
                document = documentManager.BindDocument(componentEnvoy);
            }

            componentLockedSourceFile.Dispose();

            if (document != null)
            {
                documentManager.EditDocument(document, new EditDocumentInfo()
                {
                    ActivateExistingMode = ActivateExistingMode.ExactMatch,
                    EditorType = typeof(ComponentDocumentEditControl)
                });
            }

            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentCreated, results.ComponentSubtype.XmlName);
            return true;
        }

        // Returns the common parent folder path of the given project items, or an empty string
        // if they do not all share the same parent folder.
        private static string CalculateComponentParentFolderRelativePath(IEnumerable<ProjectItemViewModel> projectItemsToReparent)
        {
            Verifier.VerifyArgumentIsNotNull(projectItemsToReparent, nameof(projectItemsToReparent));

            string parentFolderRelativePath = projectItemsToReparent.First().Parent.CalculateRelativeProjectPath();
            foreach (ProjectItemViewModel projectItem in projectItemsToReparent.Skip(1))
            {
                string itemParentFolderRelativePath = projectItem.Parent.CalculateRelativeProjectPath();
                if (!LongPath.PathNameEquals(parentFolderRelativePath, itemParentFolderRelativePath))
                    return string.Empty;
            }

            return parentFolderRelativePath;
        }

        private static void AddNewComponentCore(AddNewComponentDialogResults results, string parentFolderPath, bool editDocument)
        {
            // Same checks as ShouldNewComponentBeCreated; a canceled dialog or missing target or
            // subtype adds nothing and logs nothing.
            if (results.Canceled || (results.Target == null) || (results.ComponentSubtype == null))
                return;

            Envoy envoy = results.Target.Envoy;
            Project project = envoy.Project;

            AddNewComponentCore(parentFolderPath, editDocument, envoy, project, results.CreateOptions(parentFolderPath));
        }

        private static void AddNewComponentCore(string parentFolderPath, bool editDocument, Envoy targetEnvoy, Project project, ComponentCreateOptions createOptions)
        {
            // We need to add in a transaction here so that it gets added to the undo stack.
            using (IActiveTransaction transaction = project.TransactionManager.BeginTransaction("Add new component", TransactionPurpose.User))
            {
                ILockedSourceFile lsf = null;
                try
                {
                    using (IActiveTransaction innerTransaction = targetEnvoy.TransactionManager.BeginTransaction("CreateComponent", TransactionPurpose.User))
                    {
                        lsf = ComponentCreator.CreateComponent(targetEnvoy, createOptions);
                        // The tag marks this creation so the project tree selects the new item.
                        innerTransaction.AddTag(new BasicTag(TransactionTagNames.SelectProjectItemOnlyTag));
                        innerTransaction.Commit();
                    }

                    var documentManager = targetEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
                    // The document is always bound, even when editDocument is false; only opening
                    // the editor depends on the flag.
                    Document document = documentManager.BindDocument(lsf.Envoy);
                    if ((document != null) && editDocument)
                    {
                        documentManager.EditDocument(
                            document,
                            new EditDocumentInfo()
                            {
                                ActivateExistingMode = ActivateExistingMode.ExactMatch,
                                EditorType = typeof(ComponentDocumentEditControl)
                            });
                    }

                    transaction.AddTag(new UserCreatedEnvoyTag(lsf.Envoy));
                    transaction.Commit();
                }
                finally
                {
                    // Released in finally so the new file is unlocked even if binding or editing
                    // throws; lsf stays null if CreateComponent itself throws.
                    lsf?.Dispose();
                }
            }

            // Logged only after the transactions end without throwing; an exception skips this.
            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentCreated, createOptions.ComponentSubtypeIdentifier);
        }

        // This method returns the envoys under the default component personality that are either directly
        // selected to make the new component or depended on by envoys directly selected to make the new
        // component. If type instances of elements are selected, we do not bring the element depended on
        // by the type since we don't want/need that in the new component.
        // In addition, it will also fill in the 'filesToClose' list with the list of all envoys that were
        // opened (to get the dependencies) but will not be reparented.  The caller of this function should
        // dispose all the envoys in 'filesToClose'.
        private static async Task<HashSet<Envoy>> GetDependenciesInDefaultComponentAsync(IEnumerable<Envoy> topLevelEnvoys,
            IList<ILockedSourceFile> filesToClose)
        {
            var envoysToLoad = new Stack<Envoy>(topLevelEnvoys);
            var loadedEnvoys = new HashSet<Envoy>();

            var allEnvoysDirectlyUnderDefaultComponent = new HashSet<Envoy>();

            while (envoysToLoad.Any())
            {
                Envoy envoyToLoad = envoysToLoad.Pop();
                if (loadedEnvoys.Contains(envoyToLoad) ||
                    !ShouldLoadEnvoy(envoyToLoad))
                {
                    continue;
                }

                // The added value is the owner directly under the default component, not the envoy
                // itself, so several nested envoys map to one set entry. It is added before
                // loading, so even an envoy whose load fails is still reparented.
                Envoy envoyDirectlyUnderDefaultComponent = envoyToLoad.GetSelfOwningEnvoyDirectlyUnderDefaultComponent();
                allEnvoysDirectlyUnderDefaultComponent.Add(envoyDirectlyUnderDefaultComponent);

                try
                {
                    ILockedSourceFile envoyLSFile = await envoyToLoad.LoadAsync();

                    filesToClose.Add(envoyLSFile);
                    loadedEnvoys.Add(envoyToLoad);
                }
                catch (EnvoyLoadException)
                {
                    // A load failure skips only this envoy's dependencies; the walk goes on with
                    // the rest of the stack.
                    continue;
                }

                if (envoyToLoad.ReferenceDefinition != null)
                {
                    try
                    {
                        await envoyToLoad.ReferenceDefinition.WaitForDependencyInitializationAsync();
                    }
                    catch (EnvoyLoadException)
                    {
                        // If dependency setup fails, the file stays in filesToClose and its
                        // dependencies are not followed.
                        continue;
                    }

                    foreach (IQualifiedDependency dependency in envoyToLoad.ReferenceDefinition.AllDependencies)
                    {
                        // We only reparent unambiguous dependencies.

                        if (!dependency.IsUnambiguous())
                            continue;

                        // IsUnambiguous guarantees exactly one target, so First cannot throw here.
                        Envoy targetEnvoy = dependency.QualifiedTargets.First();
                        if (targetEnvoy.IsContentReference())
                        {
                            // Reparent the file that the content reference envoy is under.
                            targetEnvoy = targetEnvoy.GetOwningReferencedFileEnvoy();

                            if (targetEnvoy == null)
                                continue;
                        }

                        // Only referenced-file envoys are pushed; ShouldLoadEnvoy filters the rest
                        // again when popped.
                        if (targetEnvoy.IsReferencedFileEnvoy())
                        {
                            envoysToLoad.Push(targetEnvoy);
                        }
                    }
                }
            }

            return allEnvoysDirectlyUnderDefaultComponent;
        }

        // Checks if 'dependency' has a single target envoy.
        private static bool IsUnambiguous(this IQualifiedDependency dependency)
        {
            // Zero targets or two or more both count as ambiguous, so such dependencies are never
            // followed.
            return dependency.QualifiedTargets.HasExactly(1);
        }

        /// <summary>
        /// Walks up through ReferencingEnvoy until the owner is directly under the default
        /// component. Callers only pass envoys for which IsEnvoyUnderDefaultComponent held, so the
        /// loop is expected to reach such an owner.
        /// </summary>
        private static Envoy GetSelfOwningEnvoyDirectlyUnderDefaultComponent(this Envoy envoy)
        {
            var owningEnvoy = envoy;
            while (!owningEnvoy.IsEnvoyOwnedDirectlyByDefaultComponent())
            {
                owningEnvoy = owningEnvoy.EnvoyManager.ReferencingEnvoy;
            }

            return owningEnvoy;
        }

        private static bool ShouldLoadEnvoy(Envoy envoy)
        {
            return envoy.IsReferencedFileEnvoy() && !envoy.IsExternalFile() && envoy.IsEnvoyUnderDefaultComponent();
        }

        private static bool IsEnvoyUnderDefaultComponent(this Envoy envoy)
        {
            ComponentDefinition ownerComponentDefinition = ComponentElementExtensions.GetSelfOrOwningComponentDefinitionEnvoy(envoy)?.GetAssociatedComponentDefinition();
            ComponentDefinition defaultComponentDefinition = envoy.Project.GetDefaultComponentEnvoy()?.GetAssociatedComponentDefinition();

            // When the project has no default component this is always false, so no dependency is
            // loaded or reparented.
            return defaultComponentDefinition != null && ownerComponentDefinition == defaultComponentDefinition;
        }

        private static void SetTopLevelEnvoy(ComponentDefinition componentDefinition, HashSet<string> originalEnvoyNames, IEnumerable<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            // A top-level item is set only for applications built from exactly one dragged item;
            // with several items the choice would be unclear, so none is made.
            if (componentDefinition.ComponentType == ComponentType.Application && originalEnvoyNames.Count == 1)
            {
                using (IActiveTransaction innerTransaction = componentDefinition.TransactionManager.BeginTransaction("Set top-level", TransactionPurpose.User))
                {
                    // First throws if no duplicated file carries the dragged item's last name, so
                    // reparenting must keep that name.
                    Envoy topLevelEnvoy = lockedSourceFilesOfDuplicatedEnvoys.First(lsf => lsf.Envoy.Name.Last == originalEnvoyNames.First()).Envoy;

                    componentDefinition.DefaultConfiguration.MakeTopLevelIfAllowed(topLevelEnvoy);
                    innerTransaction.CommitAndDiscardUnsafely();
                }
            }
        }

        private static void SetDependenciesAsNotExported(ComponentDefinition componentDefinition, HashSet<string> originalEnvoyNames, IEnumerable<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            // Only libraries export items. Any duplicated item whose name is not among the dragged
            // ones is treated as a pulled-in dependency and hidden. A dependency that happens to
            // share a dragged item's name stays exported.
            if (componentDefinition.ComponentType == ComponentType.Library)
            {
                using (IActiveTransaction innerTransaction = componentDefinition.TransactionManager.BeginTransaction("Set included dependencies as not exported.", TransactionPurpose.User))
                {
                    foreach (ILockedSourceFile lsf in lockedSourceFilesOfDuplicatedEnvoys)
                    {
                        if (!originalEnvoyNames.Contains(lsf.Envoy.Name.Last))
                            componentDefinition.DefaultConfiguration.SetExported(lsf.Envoy, false);
                    }

                    innerTransaction.CommitAndDiscardUnsafely();
                }
            }
        }
    }
}
