using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Threading.Tasks;
using NationalInstruments.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Implementation;
using NationalInstruments.Shell.Options;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A collection of helpers that make it easier to exercise common operations on the
    /// component editor view model, e.g., adding a new component.
    /// </summary>
    public static class ComponentEditorViewModelHelpers
    {
        /// <summary>
        /// Adds a new component with the given name.
        /// </summary>
        /// <param name="results">The results of <see cref="AddNewComponentDialog" />.</param>
        public static void AddNewComponent(AddNewComponentDialogResults results)
        {
            // A canceled dialog or a missing target or subtype creates nothing and logs nothing.
            if (results.Canceled || results.Target == null || results.ComponentSubtype == null)
            {
                return;
            }

            Envoy envoy = results.Target.Envoy;
            using (IActiveTransaction transaction = envoy.Project.TransactionManager.BeginTransaction("Add new component", TransactionPurpose.Default))
            {
                ILockedSourceFile? newEnvoySourceFile = null;
                try
                {
                    // The inner transaction commits the created component with the
                    // select-project-item-only tag before the outer user transaction commits, so
                    // both land as one undoable step named "Add new component".
                    using (IActiveTransaction internalTransaction = envoy.TransactionManager.BeginTransaction("CreateComponent"))
                    {
                        newEnvoySourceFile = envoy.CreateComponent(results.CreateOptions());
                        internalTransaction.AddTag(new BasicTag(TransactionTagNames.SelectProjectItemOnlyTag));
                        internalTransaction.Commit();
                    }

                    IDocumentManager manager = envoy.Host.GetSharedExportedValue<IDocumentManager>();
                    // A non-null result from CreateComponent is needed here; if CreateComponent
                    // throws, the finally block sees null and disposes nothing.
                    Document? bindDocument = manager.BindDocument(newEnvoySourceFile.Envoy);
                    if (bindDocument != null)
                    {
                        manager.EditDocument(bindDocument, new EditDocumentInfo() { ActivateExistingMode = ActivateExistingMode.Activate, EditorType = typeof(ComponentDocumentEditControl) });
                    }
                    transaction.AddTag(new UserCreatedEnvoyTag(newEnvoySourceFile.Envoy));
                    transaction.Commit();
                }
                finally
                {
                    // The lock on the new component's file is released even when binding, editing
                    // or the commit throws; in that case the outer transaction is disposed without
                    // a commit.
                    newEnvoySourceFile?.Dispose();
                }
            }

            // Logging runs only when the transaction block finished without an exception.
            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentCreated, results.ComponentSubtype.XmlName);
        }

        /// <summary>
        /// Adds a new component with the given name, then reparents and refactors the provided envoys underneath the new component.
        /// </summary>
        /// <param name="results">The results of <see cref="AddNewComponentDialog" />.</param>
        /// <param name="envoysToReparent">The envoys to reparent and refactor underneath the new component.</param>
        /// <param name="editSite">The edit site to start visual busy state.</param>
        /// <param name="creatingUnderNewTarget">Whether or not the new component is being created under a new target. If true, the envoys within !TopLevelEnvoysUnderNewTarget (not being refactored) will be linked to the envoys within 
        /// TopLevelEnvoysUnderNewTarget (under new target). If false, the envoys within !TopLevelEnvoysUnderNewTarget will be linked to another true target.</param>
        /// <returns>True if component creation and reparenting succeeded. False if the user canceled component creation.</returns>
        public static async Task<bool> AddNewComponentAndReparentEnvoysAsync(AddNewComponentDialogResults results, IEnumerable<Envoy> envoysToReparent, DocumentEditSite editSite, bool creatingUnderNewTarget)
        {
            if (results.Canceled || results.Target == null || results.ComponentSubtype == null)
            {
                return false;
            }

            Envoy targetEnvoy = results.Target.Envoy;
            Envoy componentEnvoy;
            ILockedSourceFile componentLockedSourceFile;
            using (IActiveTransaction createTransaction = targetEnvoy.TransactionManager.BeginTransaction("create component on target", TransactionPurpose.NonUser))
            {
                componentLockedSourceFile = targetEnvoy.CreateComponent(results.CreateOptions());
                componentEnvoy = componentLockedSourceFile.Envoy;
                // A project that is new and unsaved has no storage location yet, so the path is
                // only updated for saved projects, using the component's last name segment.
                if (!componentEnvoy.Project.IsNewAndUnsaved)
                {
                    componentEnvoy.UpdateStoragePath(componentEnvoy.Name.Last);
                }
                // Propagation is switched on so this non-user transaction's changes are passed
                // along when it commits.
                createTransaction.ShouldPropagate = true;
                createTransaction.Commit();
            }

            ComponentDefinition componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();
            IList<ILockedSourceFile> filesToClose = new List<ILockedSourceFile>();

            // Names are captured before reparenting because the duplicates are later matched to
            // the originals only by last name segment; originals with the same last segment count
            // once.
            var originalEnvoyNames = envoysToReparent.Select(envoy => envoy.Name.Last).ToHashSet();

            IEnumerable<Envoy> envoysToAnalyze;
            if (creatingUnderNewTarget)
            {
                // This replaces the selected envoys with their linked counterparts in another true
                // target, and those counterparts are what get reparented.
                envoysToAnalyze = GetLinkedEnvoysUnderTargetNotBeingRefactored(envoysToReparent);
            }
            else
            {
                envoysToAnalyze = envoysToReparent;
            }

            using (editSite.SetBusy())
            {
                if (results.IncludeDependencies)
                {
                    // Dependencies can't be determined from the unloaded component UI Svf in the design window.
                    // Instead, we need to load all envoys to be visited (recursively if dependencies were found) and
                    // then treat duplicates of envoy dependencies as envoys to be refactored into the component.
                    envoysToAnalyze = await GetDependenciesInDefaultComponentAsync(envoysToAnalyze, filesToClose);
                }

                IEnumerable<ILockedSourceFile>? lockedSourceFilesOfDuplicatedEnvoys = null;
                try
                {
                    // The duplicated files come back locked and must be disposed, which the
                    // finally block does.
                    lockedSourceFilesOfDuplicatedEnvoys = await componentDefinition.ReparentAndRefactorAsync(envoysToAnalyze.ToList(), componentDefinition.RootNamespace, true);

                    SetOriginalEnvoysAsExportedOrTopLevel(componentDefinition, originalEnvoyNames, lockedSourceFilesOfDuplicatedEnvoys);

                    foreach (ILockedSourceFile duplicatedEnvoy in lockedSourceFilesOfDuplicatedEnvoys)
                    {
                        await duplicatedEnvoy.SaveFileIfNecessaryAsync();
                    }
                }
                finally
                {
                    // Duplicated files are released first. The files loaded for the dependency
                    // walk stay open until reparenting and saving are done.
                    lockedSourceFilesOfDuplicatedEnvoys?.DisposeAll();
                    filesToClose.DisposeAll();
                }
            }

            var manager = targetEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
            Document? bindDocument = null;
            // Only a rooted component is bound to a document. The component's lock is released
            // after binding, and before the editor opens.
            if (componentEnvoy.Rooted)
            {
                bindDocument = manager.BindDocument(componentEnvoy);
            }
            componentLockedSourceFile.Dispose();

            if (bindDocument != null)
            {
                manager.EditDocument(bindDocument, new EditDocumentInfo() { ActivateExistingMode = ActivateExistingMode.Activate, EditorType = typeof(ComponentDocumentEditControl) });
            }
            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentCreated, results.ComponentSubtype.XmlName);

            return true;
        }

        /// <summary>
        /// Returns existing linking target envoys underneath new target that are not being refactored
        /// </summary>
        private static IEnumerable<Envoy> GetLinkedEnvoysUnderTargetNotBeingRefactored(IEnumerable<Envoy> topLevelEnvoysUnderNewTarget)
        {
            // The sequence must not be empty, because First throws on an empty sequence. The scope
            // of the first envoy stands for the whole new target.
            Envoy firstEnvoy = topLevelEnvoysUnderNewTarget.First();
            var newTargetScope = firstEnvoy.GetOwningTrueTargetScope();

            // Get an envoy in another true target that is also linked to this envoy
            var linkedEnvoyInAnotherTrueTarget = firstEnvoy.LinkedEnvoys.FirstOrDefault(envoy => !envoy.IsUnderNullTarget() && envoy.GetOwningTrueTargetScope() != newTargetScope);

            // Get the scope of that other true target
            var anotherTargetScope = linkedEnvoyInAnotherTrueTarget.GetOwningTrueTargetScope();

            // Retrieve the linked envoys of each top-level envoy that live in the other true target.
            return topLevelEnvoysUnderNewTarget.Select(e => e.LinkedEnvoys.FirstOrDefault(le => le.GetOwningTrueTargetScope() == anotherTargetScope));
        }

        private static async Task<HashSet<Envoy>> GetDependenciesInDefaultComponentAsync(IEnumerable<Envoy> topLevelEnvoys, IList<ILockedSourceFile> filesToClose)
        {
            // This is a depth-first walk. The loaded set stops cycles from revisiting an envoy,
            // but an envoy can be pushed more than once.
            var envoysToLoad = new Stack<Envoy>(topLevelEnvoys);
            var loadedEnvoys = new HashSet<Envoy>();
            var allEnvoysDirectlyUnderDefaultComponent = new HashSet<Envoy>();

            while (envoysToLoad.Any())
            {
                Envoy envoyToLoad = envoysToLoad.Pop();
                if (loadedEnvoys.Contains(envoyToLoad) || !ShouldLoadEnvoy(envoyToLoad))
                {
                    continue;
                }
                var ownerEnvoy = envoyToLoad.GetSelfOwningEnvoyDirectlyUnderDefaultComponent();
                // The owner is recorded before loading, so an envoy whose load fails still puts
                // its owner into the result.
                allEnvoysDirectlyUnderDefaultComponent.Add(ownerEnvoy);

                try
                {
                    // Each loaded file is handed to the caller, which keeps it open and disposes
                    // it.
                    filesToClose.Add(await envoyToLoad.LoadAsync());
                    loadedEnvoys.Add(envoyToLoad);
                }
                catch (EnvoyLoadException)
                {
                    // When the load fails, the envoy is not marked as loaded and its dependencies
                    // are not walked.
                    continue;
                }

                if (envoyToLoad.ReferenceDefinition != null)
                {
                    try
                    {
                        await envoyToLoad.ReferenceDefinition.WaitForDependencyInitializationAsync(null, new DependencyInitializationOptions() { WaitForAllDependencies = true });
                        foreach (var dependency in envoyToLoad.ReferenceDefinition.AllDependencies)
                        {
                            // A dependency that resolves to zero targets, or to more than one, is
                            // ignored.
                            if (dependency.IsUnambiguous())
                            {
                                var target = dependency.QualifiedTargets.First();
                                if (target.IsContentReference())
                                {
                                    // A reference into a file's content is replaced by the file
                                    // that owns it. If no owning file is found, the dependency is
                                    // skipped.
                                    target = target.GetOwningReferencedFile()?.Envoy;
                                    if (target == null)
                                    {
                                        continue;
                                    }
                                }
                                // Only visit the envoy's immediate referenced file if it's not being refactored. We don't need to visit target envoys of those
                                // being refactored because they'll already be visited through dependency initialization.
                                if (target.IsReferencedFileEnvoy())
                                {
                                    // Pushed envoys are filtered again by ShouldLoadEnvoy when
                                    // popped, so anything outside the default component is dropped
                                    // there.
                                    envoysToLoad.Push(target);
                                }
                            }
                        }
                        // Failures while waiting for dependency initialization or while walking
                        // dependencies are swallowed, just like load failures.
                        continue;
                    }
                    catch (EnvoyLoadException)
                    {
                        continue;
                    }
                }
            }
            return allEnvoysDirectlyUnderDefaultComponent;
        }

        /// <summary>
        /// A dependency counts as unambiguous only when it has exactly one qualified target.
        /// </summary>
        private static bool IsUnambiguous(this IQualifiedDependency dependency) => dependency.QualifiedTargets.HasExactly(1);

        private static Envoy GetSelfOwningEnvoyDirectlyUnderDefaultComponent(this Envoy envoy)
        {
            // This walks up the chain of referencing envoys until it reaches one owned directly by
            // the default component. The loop has no other exit, so the envoy must sit under the
            // default component, as ShouldLoadEnvoy ensures.
            while (!envoy.IsEnvoyOwnedDirectlyByDefaultComponent())
            {
                envoy = envoy.EnvoyManager.ReferencingEnvoy;
            }
            return envoy;
        }

        /// <summary>
        /// Only referenced-file envoys under the default component are loaded. Anything under a
        /// repository manager definition is excluded.
        /// </summary>
        private static bool ShouldLoadEnvoy(Envoy envoy)
        {
            if (envoy.IsUnderRepositoryManagerDefinition())
            {
                return false;
            }

            if (!envoy.IsReferencedFileEnvoy())
            {
                return false;
            }

            return IsEnvoyUnderDefaultComponent(envoy);
        }

        private static bool IsEnvoyUnderDefaultComponent(this Envoy envoy)
        {
            ComponentDefinition? envoyComponentDef = envoy.GetSelfOrOwningComponentDefinitionEnvoy()?.GetAssociatedComponentDefinition();
            ComponentDefinition? defaultComponentDef = envoy.Project.GetDefaultComponentEnvoy()?.GetAssociatedComponentDefinition();
            // This is false when the project has no default component, even if the envoy also has
            // no component.
            return (defaultComponentDef != null) && ReferenceEquals(envoyComponentDef, defaultComponentDef);
        }

        private static void SetOriginalEnvoysAsExportedOrTopLevel(ComponentDefinition componentDefinition, HashSet<string> originalEnvoyNames, IEnumerable<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            // A library marks every matching duplicate as exported. An application marks one as
            // top-level only when a single original name was selected. With several names, nothing
            // is marked, and the application has no single top-level item chosen for it.
            if (componentDefinition.ComponentType != ComponentType.Application || originalEnvoyNames.Count <= 1)
            {
                using (var makeExportedOrTopLevelTransaction = componentDefinition.TransactionManager.BeginTransaction("Set new envoys in component to be exported or top-level"))
                {
                    foreach (ILockedSourceFile newEnvoySourceFile in lockedSourceFilesOfDuplicatedEnvoys)
                    {
                        // Duplicates that were pulled in as dependencies do not match an original
                        // name, so they keep their default visibility.
                        if (originalEnvoyNames.Contains(newEnvoySourceFile.Envoy.Name.Last))
                        {
                            if (componentDefinition.ComponentType == ComponentType.Library)
                            {
                                componentDefinition.DefaultConfiguration.MakeExportedIfAllowed(newEnvoySourceFile.Envoy);
                            }
                            else if (componentDefinition.ComponentType == ComponentType.Application)
                            {
                                componentDefinition.DefaultConfiguration.MakeTopLevelIfAllowed(newEnvoySourceFile.Envoy);
                            }
                        }
                    }

                    makeExportedOrTopLevelTransaction.CommitAndDiscardUnsafely();
                }
            }
        }
    }
}
