using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Builders;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// A service that handles moving a component that is being dragged from the Processes Pane or Files Pane to the root diagram or another target.
    /// </summary>
    internal class ComponentEnvoyManagementService : IEnvoyManagementService
    {
        /// <summary>
        /// Gets the scope within which a component's name is validated: among its siblings, as for other system model elements.
        /// </summary>
        public NameUniqueness NameUniqueness => NameUniqueness.Children;

        /// <summary>
        /// Gets the symbol that ties the alias name to an item named programmatically: none for a component.
        /// </summary>
        public DynamicPropertySymbol<string> AliasNameSynchronizationSymbol => null;

        /// <summary>
        /// Called when a component process is created.
        /// </summary>
        /// <param name="content">The ISystemModelContent which should be referenced by the output Envoy.</param>
        /// <param name="envoyFacadeHelper">The envoy facade helper.</param>
        /// <param name="info">FileStreamInfo containing the existing file name for the component. This could be null if the envoy content is created by the user.</param>
        public void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            Envoy newEnvoy;
            // Only the new-component path assigns this; the finally block releases the lock after
            // the envoy has been mapped and opened for editing.
            ILockedSourceFile lockedSourceFile = null;
            try
            {
                if (content.Parent != null)
                {
                    if (info == null)
                    {
                        // The component is newly created by the user, so just create a new envoy.
                        lockedSourceFile = CreateNewComponentEnvoy(content);
                        newEnvoy = lockedSourceFile.Envoy;
                    }
                    else
                    {
                        // This is called when the Files Pane drives the creation of the component envoy.  It already created the envoy in the file system, so we need to grab it from the project.
                        newEnvoy = Project.GetProject((Element)content).AddExistingFile(((ISystemModelContent)content.Parent).GetAssociatedEnvoy(), info.StorageName);
                    }
                }
                else
                {
                    // A component without a parent target was dropped from the Files Pane, so its
                    // envoy is found through the merge script rather than created.
                    ContentId enveloperId = SoftwareMergeScriptUtilities.GetEnvoyIdentifierForMergeScriptBasedSoftwareContent(content);
                    if (enveloperId == ContentId.EmptyId)
                    {
                        // No envoy identifier means nothing to attach, so no mapping is added and
                        // no document is opened.
                        return;
                    }
                    newEnvoy = CreateComponentEnvoyForDragDropFromFilesPane(content, enveloperId);
                }

                // The mapping must exist before editing starts, because the edit callback runs
                // later on the dispatcher.
                envoyFacadeHelper.AddEnvoyProcessMapping(newEnvoy, content);
                EditAndPatchComponent(info, newEnvoy, content);
            }
            finally
            {
                if (lockedSourceFile != null)
                {
                    lockedSourceFile.Dispose();
                }
            }
        }

        /// <summary>
        /// Called on the old owner after a component process is moved.
        /// </summary>
        /// <param name="envoyFacadeHelper">Facade helper which keeps track of envoy-content mappings.</param>
        /// <param name="content">The ISystemModelContent which now has a new owner.</param>
        /// <param name="oldOwner">The ISystemModelContent which previously owned the object. This may be null.</param>
        public virtual void OnParented(ISystemModelContent content, ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            var componentEnvoy = content.GetAssociatedEnvoy();
            var newOwner = ((ISystemModelContent)content.Parent)?.GetAssociatedEnvoy();
            if (newOwner == null)
            {
                MoveComponentToRootDiagram(oldOwner, componentEnvoy);
            }
            else
            {
                MoveComponentToNewTarget(oldOwner, newOwner, componentEnvoy);
            }
        }

        /// <summary>
        /// Called on the old owner when a component process is deleted.
        /// </summary>
        /// <param name="content">The ISystemModelContent which is being deleted.</param>
        /// <param name="associatedEnvoy">The Envoy associated with content. This may be null.</param>
        /// <param name="oldOwner">The ISystemModelContent which previously owned the object. This may be null.</param>
        /// <param name="envoyFacadeHelper">The envoy facade helper.</param>
        public void OnDeleted(ISystemModelContent content, Envoy associatedEnvoy, ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            if (associatedEnvoy != null)
            {
                // The configuration reference is deleted before the envoy leaves the project,
                // while the envoy can still resolve its owning reference.
                associatedEnvoy.GetOwningComponentConfigurationReference()?.Delete();

                associatedEnvoy.RemoveFromProject();
                envoyFacadeHelper.RemoveEnvoyProcessMapping(associatedEnvoy);
            }
        }

        /// <summary>
        /// Gets the merge script for the software envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy to get the merge script for.</param>
        /// <param name="clipboardDataFormat">Clip board data format value</param>
        /// <param name="paletteIdentifier">Palette identifier</param>
        /// <returns>The merge script data for the content.</returns>
        public IEnumerable<MergeScriptData> PaletteMergeScript(Envoy associatedEnvoy, string clipboardDataFormat, string paletteIdentifier) => SoftwareMergeScriptUtilities.GetSoftwareMergeScriptData(associatedEnvoy, clipboardDataFormat, paletteIdentifier);

        /// <summary>
        /// Called on the old owner to add the merge scripts to the merged Envoy.
        /// </summary>
        /// <param name="contentMerged">The merged ISystemModelContent.</param>
        /// <param name="api">The MergeScriptApi.</param>
        /// <param name="envoyFacadeHelper">The EnvoyFacadeHelper.</param>
        public void AddEnvoyToMergeScript(ISystemModelContent contentMerged, MergeScriptApi api, IEnvoyFacadeHelper envoyFacadeHelper)
        {
            SoftwareMergeScriptUtilities.AddSoftwareEnvoyToMergeScript(contentMerged, api, envoyFacadeHelper);
        }

        private static Envoy CreateComponentEnvoyForDragDropFromFilesPane(ISystemModelContent content, ContentId envoyId)
        {
            Envoy retval = null;
            if (SoftwareMergeScriptUtilities.TryGetEnvoyFromProcess(content, envoyId, out Envoy componentEnvoy))
            {
                var componentConfigurationReference = componentEnvoy.GetOwningComponentConfigurationReference();
                if (componentConfigurationReference == null)
                {
                    // A linked envoy without a configuration reference usually has not finished
                    // loading, so the user is asked to wait instead of receiving a half-built
                    // copy.
                    throw new UserVisibleException(LocalizedStrings.WaitForFileToFinishLoading);
                }

                // The copy lives in a temporary build specification under the source envoy's
                // target until a move places it in a default one.
                var definition = CreateTemporaryBuildSpec(componentEnvoy.GetOwningTrueTargetScope(), componentConfigurationReference);
                var newComponentEnvoy = definition.ReferencingEnvoy;
                var referencedFileService = componentEnvoy.GetReferencedFileService();
                retval = newComponentEnvoy.AddDuplicateFileReference(referencedFileService);
            }
            else
            {
                // This throws, so the null return value is never reached on this path.
                ExceptionGenerator.ThrowInvalidState("Unable to find component Envoy.");
            }

            return retval;
        }

        private static BuildSpecificationDefinition CreateTemporaryBuildSpec(ITargetScopeService target, ComponentConfigurationReference previousConfigurationReference)
        {
            var buildSpec = target.AddNewBuildSpecification(BuildSpecificationDefinition.TemporaryBuildSpecIdentifier);
            // The keyword matches the temporary identifier, which lets the build specification be
            // recognised as temporary later.
            buildSpec.Envoy.AddBindingKeyword((BindingKeyword)BuildSpecificationDefinition.TemporaryBuildSpecIdentifier.ToString());
            var definition = (BuildSpecificationDefinition)buildSpec.Envoy.ReferenceDefinition;
            // The copied reference becomes the top-level one, so the temporary build specification
            // builds exactly this component.
            definition.TopLevelComponentConfigurationReference = definition.AddCopyOfComponentConfigurationReferenceIfNecessary(previousConfigurationReference);
            return definition;
        }

        private void EditAndPatchComponent(FileStreamInfo info, Envoy componentEnvoy, ISystemModelContent componentProcess)
        {
            var editDocInfo = new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateExistingOrCreateNew, FocusMode = ActivationFocusMode.NeverFocus };
            componentEnvoy.Edit(
                editDocInfo,
                PlatformDispatcher.Current,
                (envoy, exception) =>
                {
                    // The referenced file is patched only while the process is still in the model;
                    // the process may be removed before the edit completes.
                    if (StaticSystemModelContentExtensions.IsRooted(componentProcess))
                    {
                        ProjectFileManagementExtensions.PatchReferencedFile(info, componentEnvoy);
                    }

                    // This runs inside the callback so that child documents are reopened only
                    // after the component's own document is available.
                    UpdateTargetSelectionForOpenComponentChildren(componentEnvoy);
                });
        }

        /// <summary>
        /// Some component children may be opened outside of the scope that their new form will live under.  This will prompt the editor manager to consider reopening those children under their correct scope.
        /// </summary>
        /// <param name="componentEnvoy">The component parent that knows about its children.</param>
        internal static void UpdateTargetSelectionForOpenComponentChildren(Envoy componentEnvoy)
        {
            ITargetScopeService componentScope = componentEnvoy.GetOwningTrueTargetScope();
            foreach (Document componentOwnedOpenDocument in GetOpenDocumentsForMembersOfThisComponentOpenUnderDifferentTargets(componentEnvoy))
            {
                Envoy componentChildEnvoyOutsideCorrectScope = componentOwnedOpenDocument.Envoy;
                // A null result means no linked copy exists under the component's target, and that
                // document is left as it is.
                Envoy componentChildEnvoyWithinCorrectScope = GetLinkedEnvoyUnderGivenScope(componentChildEnvoyOutsideCorrectScope, componentScope);
                if (componentChildEnvoyWithinCorrectScope != null)
                {
                    var editDocInfo = new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateExistingOrCreateNew, FocusMode = ActivationFocusMode.NeverFocus };
                    componentChildEnvoyWithinCorrectScope.Edit(editDocInfo, PlatformDispatcher.Current);
                }
            }
        }

        private static IList<Document> GetOpenDocumentsForMembersOfThisComponentOpenUnderDifferentTargets(Envoy componentEnvoy)
        {
            // ToList takes a snapshot because the loop that uses it opens more documents, which
            // could change OpenDocuments while it is being read.
            return componentEnvoy.Host.GetSharedExportedValue<IDocumentManager>().OpenDocuments.Where(doc => IsMemberOfThisComponentUnderDifferentTarget(componentEnvoy, doc.Envoy)).ToList();
        }

        private static bool IsMemberOfThisComponentUnderDifferentTarget(Envoy componentEnvoy, Envoy potentialMemberEnvoy)
        {
            foreach (Envoy componentAmongLinkedEnvoys in componentEnvoy.LinkedEnvoys)
            {
                // Membership is tested against every linked copy of the component, so children
                // opened under another target's copy are also found.
                if (componentAmongLinkedEnvoys.IsAncestorOf(potentialMemberEnvoy))
                {
                    return true;
                }
            }

            return false;
        }

        private static Envoy GetLinkedEnvoyUnderGivenScope(Envoy originalEnvoy, ITargetScopeService owningScope)
        {
            foreach (Envoy potentialMatch in originalEnvoy.LinkedEnvoys)
            {
                if (potentialMatch.GetOwningTrueTargetScope() == owningScope)
                {
                    return potentialMatch;
                }
            }

            return null;
        }

        private static ILockedSourceFile CreateNewComponentEnvoy(ISystemModelContent content)
        {
            Envoy owningTargetEnvoy = ((ISystemModelContent)content.Parent).GetAssociatedEnvoy();
            var createOptions = CreateComponentCreateOptions(owningTargetEnvoy.Host, content);

            return ComponentCreator.CreateComponent(owningTargetEnvoy, createOptions);
        }

        private static ComponentCreateOptions CreateComponentCreateOptions(ICompositionHost host, ISystemModelContent content)
        {
            var metadata = SoftwareMetadata.GetFrom(content.GetMetadata());
            var componentType = GetComponentTypeForContent(content);

            // Libraries always use the "Source" subtype; other types take the first subtype of
            // that type that is not hidden from explicit components.
            var subtype = componentType == ComponentType.Library
                ? host.GetComponentSubtype("Source")
                : host.GetComponentSubtypes().FirstOrDefault(
                    subtype => subtype.Metadata.ComponentType == componentType && !subtype.Metadata.HideFromExplicitComponents);

            if (subtype == null)
            {
                // If this throws, the "Source" fallback below applies only to a Library whose
                // "Source" lookup came back null.
                ExceptionGenerator.ThrowInvalidState("Cannot create an Application component. There are Application sub-types available.");
            }

            return new ComponentCreateOptions
            {
                Name = new QualifiedName(metadata.QualifiedNameString),
                ComponentSubtypeIdentifier = subtype != null ? subtype.Metadata.Identifier : "Source"
            };
        }

        private static ComponentType GetComponentTypeForContent(ISystemModelContent content)
        {
            if (content.IsKind<ApplicationKind>())
            {
                return ComponentType.Application;
            }

            if (content.IsKind<LibraryKind>())
            {
                return ComponentType.Library;
            }

            // An unexpected kind is logged and treated as Library so that creation can continue.
            Log.ReportErrorInternal(129415170, FormattableString.Invariant($"Invalid component process Kind: {content.Kind.Name}. Component processes must be of Kind {LibraryKind.Name} or {ApplicationKind.Name}."));
            return ComponentType.Library;
        }

        private static void MoveComponentToNewTarget(ISystemModelContent oldOwner, Envoy newOwningTargetEnvoy, Envoy componentEnvoy)
        {
            var newBuildSpec = newOwningTargetEnvoy.GetSelfOwningTargetScope().GetDefaultBuildSpec();

            // If the old owner has no matching reference, a linked envoy's reference is used
            // instead. The result can still be null.
            var oldReference = RemoveStaleComponentConfigurationReference(oldOwner, componentEnvoy) ?? GetFallbackComponentConfigurationReference(componentEnvoy);

            newBuildSpec.AddCopyOfComponentConfigurationReferenceIfNecessary(oldReference);

            // Both scopes are read before reparenting, because afterwards they would describe the
            // new location.
            var owningBuildSpec = componentEnvoy.GetOwningBuildSpecificationScope();
            var defaultBuildSpec = componentEnvoy.GetOwningTrueTargetScope()?.GetDefaultBuildSpecScope();

            // reparent component envoy
            componentEnvoy.ReparentUnder(newBuildSpec.ReferencingEnvoy);

            // delete temp build spec if it still exists
            DeleteTemporaryBuildSpec(owningBuildSpec, defaultBuildSpec);
        }

        private static void DeleteTemporaryBuildSpec(ITargetScopeService owningBuildSpec, ITargetScopeService defaultBuildSpec)
        {
            // A component outside its target's default build specification is in a temporary one,
            // which is now empty and is deleted.
            if (owningBuildSpec != defaultBuildSpec)
            {
                owningBuildSpec.Envoy.Delete();
            }
        }

        private static void MoveComponentToRootDiagram(ISystemModelContent oldOwner, Envoy componentEnvoy)
        {
            // Only a component held in its target's default build specification is moved. One
            // already in a temporary specification, or with no old owner, is left where it is.
            if (oldOwner == null || componentEnvoy.GetOwningBuildSpecificationScope() != componentEnvoy.GetOwningTrueTargetScope().GetDefaultBuildSpecScope())
            {
                return;
            }

            var newReference = RemoveStaleComponentConfigurationReference(oldOwner, componentEnvoy) ?? GetFallbackComponentConfigurationReference(componentEnvoy);

            // The root diagram has no real target, so the component is placed in a temporary build
            // specification under the project's null target.
            var definition = CreateTemporaryBuildSpec(componentEnvoy.Project.GetOrCreateNullTarget(), newReference);
            var newComponentEnvoy = definition.ReferencingEnvoy;
            componentEnvoy.ReparentUnder(newComponentEnvoy);
        }

        private static ComponentConfigurationReference RemoveStaleComponentConfigurationReference(ISystemModelContent oldOwner, Envoy componentEnvoy)
        {
            ComponentConfigurationReference oldReference;
            if (oldOwner != null)
            {
                var oldDefaultBuildSpec = oldOwner.GetAssociatedEnvoy().GetSelfOwningTargetScope().GetDefaultBuildSpec();
                // The reference is matched by component name; if several share a name, only the
                // first is removed.
                oldReference = oldDefaultBuildSpec?.ComponentConfigurationReferences.FirstOrDefault(c => c.ComponentName == componentEnvoy.Name);
                oldReference?.Delete();
            }
            else
            {
                // With no old owner, the current reference is returned without being deleted.
                oldReference = componentEnvoy.GetOwningComponentConfigurationReference();
            }

            return oldReference;
        }

        private static ComponentConfigurationReference GetFallbackComponentConfigurationReference(Envoy componentEnvoy)
        {
            // The first linked envoy that still has a configuration reference is used.
            Envoy linkedComponentEnvoy = componentEnvoy.LinkedEnvoys.FirstOrDefault(e => e.GetOwningComponentConfigurationReference() != null);
            if (linkedComponentEnvoy == null)
            {
                return null;
            }

            return linkedComponentEnvoy.GetOwningComponentConfigurationReference();
        }
    }
}
