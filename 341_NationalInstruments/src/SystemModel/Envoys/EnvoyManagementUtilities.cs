using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    public static class EnvoyManagementUtilities
    {
        /// <summary>
        /// Gets the envoy that is associated with the given content.
        /// </summary>
        /// <param name="content">Content</param>
        /// <returns>Associated Envoy</returns>
        public static Envoy GetAssociatedEnvoy(this ISystemModelContent content)
        {
            // Null content and a facade that is not an IEnvoyFacade both reach the null check
            // below. The cast throws only when a non-null facade of another type is found.
            IEnvoyFacade envoyFacade = (IEnvoyFacade)content?.FindSystemModelFacade();

            if (envoyFacade == null)
            {
                return null;
            }

            return envoyFacade.GetAssociatedEnvoy(content);
        }

        /// <summary>
        /// Gets the envoy that is associated with the given content.
        /// </summary>
        /// <param name="facade">The facade</param>
        /// <param name="content">Content</param>
        /// <returns>Associated Envoy</returns>
        internal static Envoy GetAssociatedEnvoy(this IFacade facade, ISystemModelContent content)
        {
            // A null facade casts to null and returns null. A non-null facade that is not an
            // IEnvoyFacade throws here.
            IEnvoyFacade envoyFacade = (IEnvoyFacade)facade;

            if (envoyFacade == null)
            {
                return null;
            }

            return envoyFacade.GetAssociatedEnvoy(content);
        }

        /// <summary>
        /// Yields the envoy of the owner itself if it has one. Otherwise it searches its
        /// subprocesses breadth first and yields the nearest envoy on each branch, without
        /// descending below a subprocess that has its own envoy. It yields nothing when the owner
        /// has no envoy and is not a process.
        /// </summary>
        internal static IEnumerable<Envoy> GetDescendantEnvoys(this ISystemModelContent content)
        {
            var owner = content.GetInternalsIfDefinedOrDesktopHost();
            var envoy = owner.GetAssociatedEnvoy();
            if (envoy == null)
            {
                var process = owner as IProcess;
                if (process == null)
                {
                    yield break;
                }

                var processes = new Queue<IProcess>(process.Subprocesses);
                while (processes.Any())
                {
                    var currentProcess = processes.Dequeue();
                    envoy = currentProcess.GetAssociatedEnvoy();
                    if (envoy != null)
                    {
                        yield return envoy;
                    }
                    else
                    {
                        // Only subprocesses without an envoy are expanded, so envoys nested under
                        // an already yielded envoy are never returned twice.
                        processes.EnqueueRange(currentProcess.Subprocesses);
                    }
                }
            }
            else
            {
                yield return envoy;
            }
        }

        /// <summary>
        /// A rename or reparent needs refactoring only when the envoy can be modified and a scope
        /// refactor policy asks for it. Scoping envoys ask their own policy; other envoys ask the
        /// policy of the content that references their parent scope. With no envoy, no modifiable
        /// envoy or no policy, the answer is false.
        /// </summary>
        public static bool RequiresRefactor(this ISystemModelContent content)
        {
            var owner = content.GetInternalsIfDefinedOrDesktopHost();
            var envoy = owner.GetAssociatedEnvoy();

            if (envoy != null && envoy.CanModifyEnvoy())
            {
                if (envoy.IsScopingEnvoy())
                {
                    var refactorPolicyQueryResult = owner.QueryService<IScopeRefactorPolicy>()
                                                         .FirstOrDefault();

                    // Only the first policy returned by the service query is consulted.
                    return refactorPolicyQueryResult != null && refactorPolicyQueryResult.ShouldRefactorForScopeRename(content);
                }

                // When the parent scope or its referencing envoy is missing, this chain yields
                // null and the method falls through to false.
                var referencingEnvoy = envoy.ParentScope?.ReferencingEnvoy;
                var referencingContent = referencingEnvoy == null ? null: GetAssociatedContent(referencingEnvoy);
                var referencingOwner = referencingContent?.QueryService<IScopeRefactorPolicy>()
                                                          .FirstOrDefault();

                if (referencingOwner != null)
                {
                    return referencingOwner.ShouldRefactorForDescendantRenameOrReparent(referencingContent, content);
                }
            }

            return false;
        }

        /// <summary>
        /// Determines processes supporting the modelDefinitionType provided in the owning target at the location
        /// of the provided process
        /// </summary>
        /// <param name="parentProcess">The parent process</param>
        /// <param name="modelDefinitionType">The modelDefinitionType of the model to add to the project</param>
        /// <returns>True if successful, false if fails</returns>
        public static bool SupportsModelDefinitionType(this IProcess parentProcess, BindingKeyword modelDefinitionType)
        {
            return parentProcess.SupportsModelDefinitionType(modelDefinitionType, BindingKeyword.Empty);
        }

        /// <summary>
        /// Determines processes supporting the modelDefinitionType provided in the owning target at the location
        /// of the provided process
        /// </summary>
        /// <param name="parentProcess">The parent process to the what owning target search is completed</param>
        /// <param name="modelDefinitionType">The modelDefinitionType of the model to add to the project</param>
        /// <param name="overridingModelDefinitionType">Optional overriding modelDefinitionType of the model to add to the project</param>
        /// <returns>True if successful, false if fails</returns>
        public static bool SupportsModelDefinitionType(this IProcess parentProcess, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // A process that has no envoy, including a null process, is treated as supporting
            // every type.
            var envoy = parentProcess?.GetInternalsIfDefinedOrDesktopHost()?.GetAssociatedEnvoy();
            // A non-empty overriding type is checked in place of modelDefinitionType against the
            // outermost true target scope.
            var typeToCheck = overridingModelDefinitionType.Equals(BindingKeyword.Empty) ? modelDefinitionType : overridingModelDefinitionType;
            return (envoy == null || envoy.GetOwningTrueTargetScope().SupportsModelDefinitionType(typeToCheck));
        }

        #region Project Diagram Utilities

        /// <summary>
        /// Finds the System Diagram envoy in the project
        /// </summary>
        /// <param name="project">The project to look in</param>
        /// <returns>The Envoy for the System Diagram or null if it does not exist</returns>
        public static Envoy FindSystemDiagramEnvoy(this Project project)
        {
            // Only embedded definition reference envoys are considered, and of those the first one
            // whose model definition type matches the full system diagram type name. A project
            // with several matches always gets the first.
            return project.Envoys
                          .Where(NationalInstruments.SourceModel.Envoys.EnvoyExtensions.IsEmbeddedDefinitionReferenceEnvoy)
                          .FirstOrDefault(item => (item.ModelDefinitionType == "NationalInstruments.SystemDesigner."
                                               + "SystemDiagram.SystemDiagramDefinition"));
        }

        /// <summary>
        /// Finds the System Diagram in the specified project.
        /// </summary>
        /// <param name="project">The project being searched.</param>
        /// <returns>The found System Diagram, <see langword="null"/> if no system diagram could be found.</returns>
        public static NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDesignDefinition FindSystemDiagramDefinition(this Project project)
        {
            var envoy = project.FindSystemDiagramEnvoy();
            // This is a direct cast, so a matching envoy whose definition is of another type
            // throws rather than returning null.
            return (NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDesignDefinition)envoy?.ReferenceDefinition;
        }

        /// <summary>
        /// Finds the System Designer facade in the specified project.
        /// </summary>
        /// <param name="project">The project being searched.</param>
        /// <returns>The found System Designer facade, <see langword="null"/> if no system diagram could be found.</returns>
        public static IFacade FindSystemDiagramFacade(this Project project)
        {
            return project.FindSystemDiagramDefinition()?.SystemModelFacade;
        }

        /// <summary>
        /// Applies auto-layout and any other common cleanup duties to a System Diagram. Call this at the start of any
        /// command that programmatically generates a system.
        /// </summary>
        /// <param name="definition">The System Designer diagram definition</param>
        public static void CleanUpProjectDiagram(this NationalInstruments.SystemDiagram.SourceModel.SystemDiagramDefinition definition)
        {
            // Layout is skipped in test code, for a null definition, and when the system diagram
            // feature is not activated on the host.
            if (!GlobalTestingState.IsInTestCode && definition != null &&
                NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibility.IsActivated(definition.Host))
            {
                var layoutProvider = definition.Host.GetSharedExportedValue<NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider>();

                // The layout runs as its own top-level transaction that does not mark the document
                // dirty, so auto-placing nodes does not prompt the user to save.
                definition.TransactionManager.TransactTopLevelAndDiscardMarkingDirty(
                    "AutoLayout Place Nodes",
                    () => layoutProvider.DoLayout(definition.RootDiagram, true));
            }
        }

        /// <summary>
        /// Remove the User Settings for Zoom and Scroll of the system diagram
        /// </summary>
        /// <param name="systemDiagram">The System Designer diagram definition</param>
        public static void RemoveSystemDiagramScrollAndZoomSettings(this NationalInstruments.SystemDiagram.SourceModel.SystemDiagramDefinition systemDiagram)
        {
            // Nothing happens when there is no settings manager or no cached zoom and scroll
            // setting.
            var userSettingsManager = systemDiagram.GetUserSettingsManager();

            if (userSettingsManager != null)
            {
                var zoomScrollUserSetting = userSettingsManager.Settings.FirstOrDefault(setting => setting.Name == "ScrollAndZoomSettingCache");

                if (zoomScrollUserSetting != null)
                {
                    // The setting is cleared inside a user transaction on the setting's own
                    // transaction manager. That manager is reached by casting the setting to
                    // Element, so a setting that is not an Element throws.
                    using (var transaction = ((Element)zoomScrollUserSetting).TransactionManager.BeginTransaction("Clearing user setting", TransactionPurpose.User))
                    {
                        userSettingsManager.ClearUserSetting(zoomScrollUserSetting);
                        transaction.Commit();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the content associated with the given envoy.
        /// </summary>
        /// <param name="facade">The facade containing the envoy.</param>
        /// <param name="envoy">The envoy to get the content for.</param>
        /// <returns>The associated content, or null if not found.</returns>
        internal static ISystemModelContent GetAssociatedContent(this IFacade facade, Envoy envoy)
        {
            return ((IEnvoyFacade) facade).GetAssociatedContent(envoy);
        }

        /// <summary>
        /// Gets the content associated with an envoy.
        /// </summary>
        /// <param name="envoy">The envoy to query.</param>
        /// <returns>ISystemModelContent.</returns>
        public static ISystemModelContent GetAssociatedContent(this Envoy envoy)
        {
            var facade = envoy.FindSystemModelFacade();
            if (facade == null)
            {
                return null;
            }

            return facade.GetAssociatedContent(envoy);
        }

        /// <summary>
        /// Gets the content for the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy whose content will be returned.</param>
        /// <returns>The content with a matching envoy, or null if it can't be found.</returns>
        public static ISystemModelContent GetAssociatedContentForEnvoyOrLinkedEnvoysUnderTarget(this Envoy envoy)
        {
            // Content mapped directly to the envoy wins over content mapped to any linked envoy.
            var content = envoy.GetAssociatedContent();
            if (content != null)
            {
                return content;
            }

            foreach (var linkedEnvoy in envoy.LinkedEnvoys)
            {
                content = linkedEnvoy.GetAssociatedContent();

                if (content != null)
                {
                    // A linked envoy's content is accepted only when the target holding it is an
                    // ancestor of this envoy. Content outside any target is checked against the
                    // project's null target instead.
                    var ownerProcess = content.FindOwningTargetProcess();
                    if ((ownerProcess == null ? envoy.Project.GetNullTarget().Envoy : ownerProcess.GetAssociatedEnvoy()).IsAncestorOf(envoy))  // We have to check for target because the process that contains the content might be LV
                    {
                        return content;
                    }
                }
            }

            return null;
        }

        #region Process utilities

        /// <summary>
        /// Gets the source file reference envoy that corresponds to the specified process.
        /// </summary>
        /// <param name="process">Process being looked for its matching envoy.</param>
        /// <returns>The source file reference envoy in the project that corresponds to the specified process.</returns>
        public static Envoy GetSourceFileReferenceFromProcess(this IProcess process)
        {
            var systemModelFacade = process.FindSystemModelFacade();
            // This assumes the process lies under a system model facade. A null facade throws
            // here.
            return (Envoy)systemModelFacade.GetAssociatedEnvoy(process);
        }

        #endregion

        #region Closing referenced definitions

        /// <summary>
        /// Yields the envoys of dirty file services that may close. Unlinked envoys always qualify.
        /// A linked envoy qualifies only when it sits under a target and every linked envoy is
        /// itself being closed, lies under that target, is in the current delete selection, or is
        /// under the null target.
        /// </summary>
        public static IEnumerable<Envoy> FindDirtyDefinitionReferences(this IEnumerable<IReferencedFileService> fileServices)
        {
            // The services are materialised once because they are enumerated again for each linked
            // envoy check.
            fileServices = fileServices.ToList();
            foreach (var fileService in fileServices)
            {
                if (fileService.IsDirty)
                {
                    var definitionReference = fileService.Envoy;
                    if (definitionReference != null)
                    {
                        // Passing true counts links under the null target as links too.
                        if (!definitionReference.IsEnvoyLinked(true))
                        {
                            yield return definitionReference;
                        }
                        else
                        {
                            var targetEnvoy = definitionReference.FindOutermostTargetScope();
                            if (targetEnvoy != null)
                            {
                                // This reads the delete context tags of the active composite
                                // transaction, so it assumes a composite transaction is active
                                // while closing. It collects every envoy the selected content
                                // would take with it.
                                var otherEnvoysBeingDeleted =
                                    fileService.Envoy.TransactionManager
                                              .ActiveCompositeTransaction
                                              .Tags.OfType<DeleteContextTag>()
                                              .SelectMany(tag => tag.Context.Selection)
                                              .OfType<IProvideSystemDocumentContent>()
                                              .Select(viewModel => viewModel.SystemModelContent)
                                              .WhereNotNull()
                                              .SelectMany(systemModel => systemModel.GetDescendantEnvoys())
                                              .WhereNotNull().ToList();
                                if (definitionReference.Project.GetLinkedEnvoys(definitionReference, true).All(x => LinkedEnvoyCanBeClosed(x, fileServices, targetEnvoy, otherEnvoysBeingDeleted)))
                                {
                                    yield return definitionReference;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each clause alone is enough to close the linked envoy.
        /// </summary>
        private static bool LinkedEnvoyCanBeClosed(Envoy linkedEnvoy, IEnumerable<IReferencedFileService> fileServices, Envoy targetEnvoy, List<Envoy> otherEnvoysBeingDeleted)
        {
            // If no other references to it.
            return fileServices.Any(x => x.Envoy == linkedEnvoy)
                   // If it is a part of the deleted target
                   || targetEnvoy.IsAncestorOf(linkedEnvoy)
                   // If it is part of the selection in the deleted context tag
                   || otherEnvoysBeingDeleted.Any(deletion => deletion == linkedEnvoy || deletion.IsAncestorOf(linkedEnvoy))
                   // If it is a local file
                   || linkedEnvoy.IsUnderNullTarget();
        }

        /// <summary>
        /// Gets the outermost true target scope envoy of the given envoy
        /// </summary>
        /// <param name="envoy">The envoy</param>
        /// <returns>The target scoping envoy</returns>
        public static Envoy FindOutermostTargetScope(this Envoy envoy)
        {
            // The sequence runs from the envoy outward, so the last match is the outermost true
            // target scope. Returns null when no ancestor is a target.
            return envoy.GetSelfAndAncestors()
                        .OfType<Envoy>()
                        .LastOrDefault(x => x.IsTrueTargetScopingEnvoy());
        }

        /// <summary>
        /// Determines if any other envoy uses the link with the passed specified user data
        /// </summary>
        /// <param name="envoy">The envoy to check</param>
        /// <param name="includeNullTarget">Whether or not to include the null target</param>
        /// <returns>True if another envoy uses the link with the given user data</returns>
        public static bool IsEnvoyLinked(this Envoy envoy, bool includeNullTarget)
        {
            // Passing true to GetLinkedEnvoys means any link counts. With includeNullTarget false,
            // links whose target is the null target or lies under it are ignored.
            return envoy.Project.GetLinkedEnvoys(envoy, true).Any(e => includeNullTarget || !e.Target.Envoy.IsNullTargetOrUnderNullTarget());
        }

        #endregion

        /// <summary>
        /// Removes a hidden software subprocess of the new parent that has the given alias, along
        /// with its envoy mapping. Nothing happens when the parent is null or no match exists. Only
        /// the first match is removed.
        /// </summary>
        public static void TryRemoveEquivalentSoftwareProcess(
            this IEnvoyFacade envoyFacadeManager,
            string name,
            IProcess newParent)
        {
            if (newParent != null) // If this new target won't contain the process, then don't delete it.
            {
                IProcess equivalentParentChild = newParent.Subprocesses.OfKind<SoftwareKind>().FirstOrDefault(x => x.AliasName == name);
                if (equivalentParentChild != null)
                {
                    // The equivalent software is expected to be hidden from the diagram. A visible
                    // one only logs an assertion and is still removed.
                    Log.Assert(1134739436u,
                               !equivalentParentChild.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram),
                               "Found the same Software visible on the new parent while reparenting.");
                    var envoy = equivalentParentChild.GetAssociatedEnvoy();

                    if (envoy != null)
                    {
                        // The mapping is dropped before the content is removed so that no envoy
                        // keeps pointing at deleted content.
                        envoyFacadeManager.RemoveEnvoyProcessMapping(envoy);
                    }

                    // Since these software have no children, no need to specially use DeleteContentCommand
                    envoyFacadeManager.RemoveContent(equivalentParentChild);
                }
            }
        }

        #region Envoy and content creation

        /// <summary>
        /// Creates a new software process under the parent defined by the the passed in envoy.
        /// </summary>
        public static IProcess CreateSoftwareProcess(this IFacade facade, Envoy envoy, IProcess parent, KindInfo kind, XName catalogName)
        {
            // The cast assumes the facade is an EnvoyFacadeManager and throws for any other
            // facade.
            return ((EnvoyFacadeManager)facade).CreateSoftwareProcess(envoy, parent, kind, catalogName);
        }

        /// <summary>
        /// The facade and metadata are not used. The decision rests only on whether any linked
        /// envoy is marked UserNonVisible.
        /// </summary>
        public static bool ShouldCreateSoftwareProcess(this IFacade facade, Envoy envoy, SoftwareMetadata softwareMetadata)
        {
            return !envoy.ShouldBeHidden();
        }

        private static bool ShouldBeHidden(this Envoy envoy)
        {
            return envoy.Project
                        .GetLinkedEnvoys(envoy)
                        .Any(x => x.BindingKeywords.Contains((BindingKeyword)"UserNonVisible"));
        }

        #endregion

        #region General Utility

        public static IFacade FindSystemModelFacade(this Envoy envoy)
        {
            using (envoy.AcquireModelReadLock())
            {
                // The search starts at the owner and never at the envoy itself, so an envoy whose
                // own definition provides a facade still resolves to an outer one.
                for (Element currentElement = envoy.Owner;
                        currentElement != null;
                        currentElement = currentElement.Owner)
                {
                    // The envoy parameter is reused as the loop's current-envoy variable. From
                    // here on it no longer refers to the argument.
                    envoy = currentElement as Envoy;
                    // We can't use FindOwningFacadeContainer here because we don't want to stop at an
                    // envoy that contains a system model facade provider.
                    ISystemModelFacadeProvider<IFacade> systemModelFacadeProvider =
                        envoy != null
                        ? envoy.ReferenceDefinition as ISystemModelFacadeProvider<IFacade>
                        : (currentElement as ISystemModelFacadeProvider<IFacade>);

                    if (systemModelFacadeProvider != null)
                    {
                        return systemModelFacadeProvider.SystemModelFacade;
                    }
                }

                return null;
            }
        }

        #endregion General Utility
    }
}
