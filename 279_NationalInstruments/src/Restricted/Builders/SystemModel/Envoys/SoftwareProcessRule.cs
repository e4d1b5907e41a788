using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// Class responsible for creating software processes for certain kinds of process envoys.
    /// This class will create software processes for any envoys that are loose, realtime, or component envoys.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SoftwareProcessRule : FilteredRule
    {
        /// <see cref="FilteredRule.Execute(IProvideFilteredTransactionCaches)"/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Renames run first so that alias names are current before owner changes match
            // subprocesses by alias name.
            HandleEnvoyRenamed(provider);
            HandleOwnerChanged(provider);
            // This runs after owner changes, which can create processes hidden, so the final
            // visibility of user-created envoys is settled last.
            MakeUserCreatedEnvoyTagEnvoyProcessVisible(provider);
            HandleComponentBindingKeywordsChanged(provider);
        }

        private void HandleOwnerChanged(IProvideFilteredTransactionCaches provider)
        {
            foreach (var change in provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes.OfType<Envoy, Envoy>())
            {
                Envoy oldOwner = change.OldOwner;
                Envoy newOwner = change.NewOwner;
                Envoy target = change.Target;
                if (target.IsReferencedFileEnvoy())
                {
                    HandleFileReferenceEnvoyOwnerChanged(target, oldOwner, newOwner);
                }
                else
                {
                    // When a folder or other container moves, every file reference envoy inside it
                    // is handled with the container's old and new owners.
                    foreach (Envoy envoy in target.GetDescendantsBreadthFirst().OfType<Envoy>().Where(x => x.IsReferencedFileEnvoy()))
                    {
                        HandleFileReferenceEnvoyOwnerChanged(envoy, oldOwner, newOwner);
                    }
                }
            }
        }

        private static void MakeUserCreatedEnvoyTagEnvoyProcessVisible(IProvideFilteredTransactionCaches provider)
        {
            var tags = provider.Context.GetTag<UserCreatedEnvoyTag>();

            foreach (var tag in tags)
            {
                var tagEnvoy = tag.CreatedEnvoy;
                if (tagEnvoy != null && !tagEnvoy.IsDetachedOrDetaching())
                {
                    var content = tagEnvoy.GetAssociatedContent();
                    if (content.IsRooted())
                    {
                        // The visibility symbol is written only when it differs from the wanted
                        // value, which avoids redundant changes in the transaction.
                        var showInDiagramIsTrue = GetShowInDiagramSymbolValue(content);
                        var shouldBeVisible = SystemDocumentContentUtilities.HasAncestorWithDocumentContent(content);
                        if (showInDiagramIsTrue != shouldBeVisible)
                        {
                            SetShowInDiagramSymbolValue(tagEnvoy.FindSystemModelFacade(), content, shouldBeVisible);
                        }
                    }
                }
            }
        }

        private static bool GetShowInDiagramSymbolValue(ISystemModelContent content)
        {
            return content.GetValueOrProvidedSymbolDefault(NationalInstruments.MetaDiagram.SourceModel.SystemDocumentSymbols.ShowInDiagram);
        }

        private static void SetShowInDiagramSymbolValue(ISystemFacade facade, ISystemModelContent content, bool showInDiagram)
        {
            facade.SetValue(content, NationalInstruments.MetaDiagram.SourceModel.SystemDocumentSymbols.ShowInDiagram, showInDiagram);
        }

        private static void HandleEnvoyRenamed(IProvideFilteredTransactionCaches provider)
        {
            foreach (var item in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>())
            {
                if (item.PropertyName == "Name" && item.TargetElement is Envoy targetEnvoy && !targetEnvoy.IsDetachedOrDetaching())
                {
                    var associatedProcess = targetEnvoy.GetAssociatedContent();

                    // Ordinal comparison means a rename that only changes letter case still
                    // updates the alias.
                    if (associatedProcess != null && !associatedProcess.AliasName.Equals(targetEnvoy.Name.Last, StringComparison.Ordinal))
                    {
                        associatedProcess.FindSystemModelFacade().SetValue(associatedProcess, NationalInstruments.SystemModel.Symbols.AliasName, targetEnvoy.Name.Last);
                    }
                }
            }
        }

        private void HandleFileReferenceEnvoyOwnerChanged(Envoy fileReferenceEnvoy, Envoy oldAnscestor, Envoy newAncestor)
        {
            if (!fileReferenceEnvoy.IsDetachedOrDetaching())
            {
                // A file reference under a mirrored target scope must never own a software
                // process. Only the assert runs here, and no create, move or remove logic follows.
                var scopeMirror = fileReferenceEnvoy.GetOwningTrueTargetScope()?.MirroredScope;
                if (scopeMirror != null)
                {
                    // The old ancestor is passed so a facade can still be found when the envoy is
                    // no longer under any system model.
                    var facade = GuessFacade(fileReferenceEnvoy, oldAnscestor);
                    Log.Assert(1092601861, facade?.GetAssociatedContent(fileReferenceEnvoy) == null, "Softwareprocess is associated with mirror");
                    return;
                }
            }

            // Removal is checked first: a detaching envoy counts as removed even when it has a new
            // owner. A null old owner with a live new owner means a newly added envoy, and
            // anything else is a move.
            if (newAncestor == null || fileReferenceEnvoy.IsDetachedOrDetaching())
            {
                HandleFileReferenceEnvoyRemoved(fileReferenceEnvoy, oldAnscestor);
            }
            else if (oldAnscestor == null)
            {
                HandleNewFileReferenceEnvoy(fileReferenceEnvoy);
            }
            else
            {
                HandleFileReferenceEnvoyMoved(fileReferenceEnvoy);
            }
        }

        private void HandleNewFileReferenceEnvoy(Envoy fileReferenceEnvoy)
        {
            if (fileReferenceEnvoy.IsUnderNullTarget())
            {
                var softwareProcess = fileReferenceEnvoy.GetAssociatedContent();

                // When we create a software process rule associated with an envoy under null target, we
                // consider that as a result.  Don't create a software once again.  Just leave it hidden.
                if (softwareProcess != null && !fileReferenceEnvoy.IsNewAndUnsaved)
                {
                    Log.Assert(2879651248, softwareProcess.Parent == null,
                        "Associated process for newly created envoy somewhere under null target should always be placed on Root diagram");
                    Log.Assert(521429964, softwareProcess.GetAssociatedEnvoy() == fileReferenceEnvoy,
                        "invalid envoy identifier on the process on root");
                    return;
                }
            }
            else
            {
                HandleFileReferenceEnvoyMovedOrNew(fileReferenceEnvoy);
            }
        }

        private void HandleFileReferenceEnvoyRemoved(Envoy deletedEnvoy, Envoy oldAncestor)
        {
            var facade = GuessFacade(deletedEnvoy, oldAncestor);
            if (facade == null)
            {
                return;
            }

            var softwareProcess = facade.GetAssociatedContent(deletedEnvoy);

            //Never clean up a software process that is not rooted
            if (!softwareProcess.IsRooted())
            {
                facade.RemoveEnvoyProcessMapping(deletedEnvoy);
            }
            else
            {
                // Before the process is deleted, another linked envoy under the same target may
                // take it over, so that a linked copy keeps the existing process.
                if (!RemapSoftwareToLinkedEnvoyUnderExistingTarget(softwareProcess, deletedEnvoy, facade))
                {
                    facade.RemoveEnvoyProcessMapping(deletedEnvoy);
                    facade.RemoveContent(softwareProcess);
                }
            }
        }

        private void HandleFileReferenceEnvoyMoved(Envoy fileReferenceEnvoy)
        {
            if (fileReferenceEnvoy.IsUnderNullTarget())
            {
                var facade = GuessFacade(fileReferenceEnvoy);
                var process = facade?.GetAssociatedContent(fileReferenceEnvoy);
                if (process != null)
                {
                    Log.Assert(3288371515, facade.GetAssociatedEnvoy(process) == fileReferenceEnvoy, "Software process has invalid envoy identifier");

                    //this is a rule for the null target, we wish to keep the process for the lifetimeof the envoy so as to not muss it up
                    //when we use replace like refactorings
                    if (process.Parent == null)
                    {
                        return;
                    }
                    //in the case where the process is not rooted, we wish to remove the mapping
                    if (!process.IsRooted())
                    {
                        facade.RemoveEnvoyProcessMapping(fileReferenceEnvoy);
                        return;
                    }
                    else if (!RemapSoftwareToLinkedEnvoyUnderExistingTarget(process, fileReferenceEnvoy, facade))
                    {
                        facade.RemoveEnvoyProcessMapping(fileReferenceEnvoy);
                        facade.RemoveContent(process);
                        return;
                    }
                }
            }
            else
            {
                HandleFileReferenceEnvoyMovedOrNew(fileReferenceEnvoy);
            }
        }

        /// <summary>
        /// This message handler can be called for either a 'new' file reference envoy by transaction rules or a 'moved' file reference envoy via move transactions.
        /// </summary>
        /// <param name="fileReferenceEnvoy">The envoy instance that was 'new' or 'moved'.  The desired test is if it is 'IsNewAndUnsaved' or not respectively.</param>
        private void HandleFileReferenceEnvoyMovedOrNew(Envoy fileReferenceEnvoy)
        {
            var facade = GuessFacade(fileReferenceEnvoy);
            if (facade == null)
            {
                return;
            }
            // LastOrDefault picks the outermost true target scoping ancestor, assuming
            // GetAncestors yields the nearest ancestor first. If there is none, targetScope is
            // null and the associated content lookup below is expected to yield no process.
            var targetScope = fileReferenceEnvoy.GetAncestors().OfType<Envoy>().LastOrDefault(x => x.IsTrueTargetScopingEnvoy());
            var targetProcess = (IProcess)facade.GetAssociatedContent(targetScope);
            if (targetProcess == null)
            {
                return;
            }
            // Containers can hold nodes too, but software processes are only generated under
            // targets.
            if (!targetProcess.IsKind<TargetKind>())
            {
                // targets supersede containers, it's possible to have
                // nodes created in a container, but we only generate
                // software processes where there are targets
                return;
            }

            var envoyProcess = (IProcess)facade.GetAssociatedContent(fileReferenceEnvoy);
            if (envoyProcess != null)
            {
                var matchingEnvoy = facade.GetAssociatedEnvoy(envoyProcess);
                Log.Assert(2386793978, matchingEnvoy == fileReferenceEnvoy, "invalid envoy mapping");

                // Hide dependent software processes that are not on target diagram
                if (!SystemDocumentContentUtilities.HasAncestorWithDocumentContent(envoyProcess))
                {
                    SetShowInDiagramSymbolValue(facade, envoyProcess, false);
                }
            }
            //if the process is already existing
            if (envoyProcess != null && envoyProcess.FindOwningTargetProcess() == targetProcess)
            {
                return;
            }

            //if we are about to remove envoy process mapping, first check if there is another envoy which can be linked with softwareprocess given this filereference
            if (envoyProcess != null)
            {
                if (!RemapSoftwareToLinkedEnvoyUnderExistingTarget(envoyProcess, fileReferenceEnvoy, facade))
                {
                    facade.RemoveEnvoyProcessMapping(fileReferenceEnvoy);
                    facade.RemoveContent(envoyProcess);
                }
            }

            // if the software process was already created under target, there is no need to create it again
            if (targetProcess.Subprocesses.OfKind<SoftwareKind>().FirstOrDefault(x => x.AliasName == fileReferenceEnvoy.Name.Last) == null)
            {
                CreateSoftwareProcessForEligibleFileReference(fileReferenceEnvoy, targetProcess, facade);
            }
        }

        /// <summary>
        /// Handle FRPs moved under null target. On all owner changes, FRP facade may identify target that FRP is or once was under.
        /// If wrong facade is used, adding or removing envoy process mapping may fail.
        /// If the project is closing, no facade is returned.
        /// </summary>
        private static IEnvoyFacadeHelper GuessFacade(Envoy envoy, Envoy oldAncestor = null)
        {
            IFacade facade;
            // Facades are not looked up while the project is closing, so every handler that needs
            // one becomes a no-op during close.
            if (envoy.Project.IsClosing)
            {
                facade = null;
            }
            else
            {
                facade = envoy.FindSystemModelFacade();

                if (facade == null && oldAncestor != null)
                {
                    facade = oldAncestor.FindSystemModelFacade();
                }
            }

            // Callers depend on the system model facade also implementing IEnvoyFacadeHelper; a
            // facade that does not would make this cast throw.
            return (IEnvoyFacadeHelper)facade;
        }

        private IProcess CreateSoftwareProcessForEligibleFileReference(Envoy envoy, IProcess owningProcess, IFacade facade)
        {
            var looseSoftware = IsLooseSoftware(envoy);

            // Only loose software and component definitions get a process; any other envoy type
            // returns null.
            if (looseSoftware || ComponentExtensions.IsComponentDefinitionEnvoy(envoy))
            {
                if (ShouldBeHidden(envoy))
                {
                    return null;
                }

                var match = FindCatalogMetadataForModelDefinitionType(facade, owningProcess, envoy);
                if (match != null)
                {
                    SoftwareMetadata metadata = SoftwareMetadata.GetFrom(match.Item2);

                    //you cannot create process for a repo mgr definition envoy because you cannot create the required envoy mapping
                    if (!envoy.IsUnderRepositoryManagerDefinition() || metadata.AlwaysCreateProcess)
                    {
                        IProcess newProcess = facade.CreateSoftwareProcess(envoy, owningProcess, match.Item2.Kind, match.Item1);
                        // Loose software is always created hidden. Component processes are shown
                        // only when they end up on a diagram that has document content.
                        var shouldBeVisible = !looseSoftware && SystemDocumentContentUtilities.HasAncestorWithDocumentContent(newProcess);
                        SetShowInDiagramSymbolValue(facade, newProcess, shouldBeVisible);
                        return newProcess;
                    }
                }
            }
            return null;
        }

        private bool IsLooseSoftware(Envoy envoy)
        {
            // Envoys owned by a nested envoy manager rather than the project itself are never
            // loose software.
            if (envoy.EnvoyManager != envoy.Project)
            {
                return false;
            }

            if (envoy.IsContentReference() || envoy.IsScopingEnvoy())
            {
                return false;
            }

            return envoy.IsUnderSparseEnvoyManager() || envoy.IsUnderRepositoryManagerDefinition();
        }

        /// <summary>
        /// If the envoy is linked from a "not visible" linking tag, it should not be visible in the BD.
        /// </summary>
        private static bool ShouldBeHidden(Envoy envoy)
        {
            // One linked envoy carrying the "UserNonVisible" binding keyword is enough to suppress
            // the process.
            return envoy.Project.GetLinkedEnvoys(envoy).Any(x => x.BindingKeywords.Contains(LocalizationHelpers.NotLocalized("UserNonVisible")));
        }

        /// <summary>
        /// Finds the catalog metadata for model definition type.
        /// </summary>
        /// <param name="facade">The facade.</param>
        /// <param name="owningProcess">The owning process.</param>
        /// <param name="envoy">The envoy.</param>
        private Tuple<XName, CatalogMetadata> FindCatalogMetadataForModelDefinitionType(IFacade facade, IProcess owningProcess, Envoy envoy)
        {
            // An overriding definition type takes priority. The declared type is used only when
            // the override is empty.
            var definitionType = envoy.OverridingModelDefinitionType;
            if (definitionType.IsEmpty())
            {
                definitionType = envoy.ModelDefinitionType;
            }

            //possibleCatalogItems will normally be of count 1 except for component type
            var possibleCatalogItems = new List<Tuple<XName, CatalogMetadata>>();
            foreach (var catalogItem in owningProcess.ProcessFactory.AdoptableCatalogItems(owningProcess))
            {
                var catalogMetadata = facade.Catalog.GetMetadata(catalogItem);
                var softwareMetadata = SoftwareMetadata.GetFrom(catalogMetadata);

                if (softwareMetadata != null && softwareMetadata.ModelDefinitionType == definitionType)
                {
                    possibleCatalogItems.Add(new Tuple<XName, CatalogMetadata>(catalogItem, catalogMetadata));
                }
            }

            if (envoy.IsComponentDefinitionEnvoy())
            {
                return FilterCatalogMetadataForComponentType(possibleCatalogItems, envoy);
            }

            // For non-component envoys the first matching catalog item wins, so catalog order
            // decides between duplicates.
            return possibleCatalogItems.FirstOrDefault();
        }

        /// <summary>
        /// Filters the catalog metadata for component type.
        /// </summary>
        /// <param name="possibleCatalogItems">The possible catalog items.</param>
        /// <param name="componentEnvoy">The component envoy.</param>
        private Tuple<XName, CatalogMetadata> FilterCatalogMetadataForComponentType(List<Tuple<XName, CatalogMetadata>> possibleCatalogItems, Envoy componentEnvoy)
        {
            // The return value is ignored. If the type cannot be read, the default ComponentType
            // is matched, and if nothing matches the first candidate is used anyway.
            ComponentExtensions.TryGetComponentTypeUnsafe(componentEnvoy, out ComponentType componentType);

            foreach (var tuple in possibleCatalogItems)
            {
                var componentMetadata = ComponentMetadata.GetFrom(tuple.Item2);
                if (componentMetadata != null && componentMetadata.ComponentType == componentType)
                {
                    return tuple;
                }
            }

            // When no candidate has the component type, this falls back to the first candidate, or
            // null if the list is empty.
            return possibleCatalogItems.FirstOrDefault();
        }

        private bool RemapSoftwareToLinkedEnvoyUnderExistingTarget(ISystemModelContent softwareProcess, Envoy envoydeletedOrMoved, IEnvoyFacadeHelper facade)
        {
            //needed by to the move/replace key refactorings since they will cache sw processes as they move the model around
            if (softwareProcess.Parent == null)
            {
                return false;
            }

            var target = softwareProcess.FindOwningTargetProcess();
            if (target.IsRooted())
            {
                var targetEnvoy = target.GetAssociatedEnvoy();
                if (targetEnvoy != null && !targetEnvoy.IsDetachedOrDetaching())
                {
                    Envoy envoy = FindLinkedEnvoyUnderTarget(envoydeletedOrMoved, targetEnvoy);
                    if (envoy != null)
                    {
                        // The mapping is moved from the old envoy to the linked one, so the
                        // process survives unchanged.
                        facade.RemoveEnvoyProcessMapping(envoydeletedOrMoved);
                        facade.AddEnvoyProcessMapping(envoy, softwareProcess);
                        return true;
                    }
                }
            }
            return false;
        }

        private static Envoy FindLinkedEnvoyUnderTarget(Envoy envoy, Envoy targetEnvoy)
        {
            return envoy.Project.GetLinkedEnvoys(envoy, true).Where(x => !x.IsDetachedOrDetaching()).FirstOrDefault(
                x =>
                {
                        //linked envoys from a project cannot share a software process mapping
                        //with linked envoys from the parent project
                        if (x.EnvoyManager != envoy.EnvoyManager)
                    {
                        return false;
                    }
                    var scope = x.GetOwningTrueTargetScope();
                    return scope != null && scope == targetEnvoy;
                });
        }

        private static void HandleComponentBindingKeywordsChanged(IProvideFilteredTransactionCaches provider)
        {
            foreach (var propChange in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>())
            {
                if (propChange.PropertyName == "Bindings" && propChange.TargetElement is Envoy envoy &&
                    !envoy.IsDetachedOrDetaching() && envoy.IsComponentDefinitionEnvoy() && envoy.TryGetComponentTypeUnsafe(out ComponentType componentType))
                {
                    var content = envoy.GetAssociatedContent();
                    if (content != null)
                    {
                        // Narrowing to IProcess assumes the content associated with a component
                        // definition envoy is always a process.
                        PatchComponentKind((IProcess) content, envoy);
                    }
                }
            }
        }

        private static void PatchComponentKind(IProcess componentProcess, Envoy componentEnvoy)
        {
            // The type is read again here because the caller's out value is not passed in. If this
            // lookup fails, componentType keeps its default value and the library branch is taken.
            componentEnvoy.TryGetComponentTypeUnsafe(out ComponentType componentType);

            var isApplication = componentType == ComponentType.Application;

            if ((isApplication && !componentProcess.IsKind<ApplicationKind>()) ||
                !isApplication && !componentProcess.IsKind<LibraryKind>())
            {
                var facade = (IEnvoyFacadeHelper)componentProcess.FindSystemModelFacade();

                // The mapping is removed before the replacement so the envoy is never mapped to
                // the process being discarded, then it is re-added on the new process.
                facade.RemoveEnvoyProcessMapping(componentEnvoy);
                // A component whose type is Application must be ApplicationKind; any other type
                // must be LibraryKind. The process is replaced only when its kind disagrees with
                // the component type.
                facade.TryReplaceProcessWithCatalogItem(componentProcess, isApplication ? ApplicationCatalogItem.Name : LibraryCatalogItem.Name,
                    out IProcess newApplicationProcess);
                facade.AddEnvoyProcessMapping(componentEnvoy, newApplicationProcess);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class WithComponentMetadataAttribute : BaseExportMetadataAttribute
    {
        public WithComponentMetadataAttribute(ComponentType componentType)
        {
            // AllowMultiple lets one class carry metadata for several component types.
            AddMetadataValue(ComponentMetadataKeys.ComponentTypeName, componentType);
        }
    }
}
