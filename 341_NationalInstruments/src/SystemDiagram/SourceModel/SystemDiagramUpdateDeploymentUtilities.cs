/*
 * Applies add, move, remove and replace edits to a system diagram. When an edit touches hardware
 * matched to discovered hardware, it also records a deployment request on the active composite
 * transaction. Each edit method reads match state and hardware detection before it changes the
 * facade. It then gets the transaction's DiagramUpdateDeploymentDescriptorTag, which pauses
 * hardware matching while it is pending, and adds hardware names plus Create or Remove resource
 * change builders to it. Once that transaction completes,
 * DeployUpdatesFromCompletedTransactionIfNeededAsync builds the descriptor and deploys it. On
 * failure it rolls the transaction back, and on success it copies the hardware alias onto the
 * diagram content.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal static class SystemDiagramUpdateDeploymentUtilities
   {
      /// <summary>
      /// Only when committed transactions are kept does this instantiate the process. Otherwise
      /// nothing is created, and newProcess and discoveryContent stay null.
      /// </summary>
      public static void AddContentAndEnqueueDeploymentIfNeeded(XName catalogItemName, IProcess parent)
      {
         var facade = parent.FindSystemModelFacade();
         IProcess newProcess = null;

         ISystemModelContent discoveryContent = null;

         // Evaluated before instantiation, so it reflects the parent's ancestors and the catalog
         // entry only, not the new process.
         bool canDeployAdd = CanDeployCreateNew(parent, catalogItemName, facade.Catalog);
         if (ShouldAlterFacadeDirectly(facade))
         {
            newProcess = facade.Instantiate(catalogItemName, parent);
            discoveryContent = newProcess.FindMatchingDiscoveryContent();
         }
         else if (!canDeployAdd)
         {
            // When the facade is not altered directly, only manually detected or simulated items
            // may be added.
            throw new ArgumentException("Tried to instantiate non-manually detected or simulated hardware in the Live View");
         }

         // If the new process already matches discovery content, nothing needs deploying.
         if (discoveryContent != null || !canDeployAdd)
            return;

         IProcess matchedContent;
         // matchedContent is the discovery counterpart of the parent, and the new resource is
         // created beneath it.
         if (!IsContentExactlyMatchedOrEmptySlot(parent, out matchedContent))
            return;

         var persistentSystemId = matchedContent.GetRootAncestorOrSelf().GetPersistentSystemIdForContent();
         var addHardwareName = GetDisplayNameForCatalogName(catalogItemName, facade.Curator.Catalog);

         // In the non-direct case newProcess is null, so no alias is copied back after deployment.
         var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Add, persistentSystemId, newProcess);
         tag.HardwareNames.Add(addHardwareName);

         var builder = tag.ResourceChangeDescriptorBuilder.AddBuilderWithParent(matchedContent);
         builder.WithMode(ResourceChangeMode.Create);
         builder.WithCatalogInfo(catalogItemName, facade.Catalog);
      }

      /// <summary>
      /// False when the transaction manager discards transactions on commit. In that case edits
      /// reach hardware only through the deployment tag.
      /// </summary>
      private static bool ShouldAlterFacadeDirectly(IFacade facade)
      {
         return !facade.TransactionManager.DiscardTransactionsOnCommit;
      }

      /// <summary>
      /// Returns null when the definition is not a SystemDiagramDefinition. A using block over that
      /// null is a no-op in C#.
      /// </summary>
      private static IDisposable PauseHardwareMatching(IFacade facade)
      {
         var controller = GetMatchmakerControllerFromFacade(facade);
         return controller?.PauseHardwareMatching();
      }

      private static IHardwareMatchmakerController GetMatchmakerControllerFromFacade(IFacade facade)
      {
         var definition = ((IEnvoyFacade)facade).Definition as SystemDiagramDefinition;
         return definition?.HardwareMatchmakerController;
      }

      private static bool IsContentExactlyMatched(ISystemModelContent content)
      {
         // Content without a matchmaker counts as not exactly matched.
         if (HardwareMatchmaker.GetMatchmaker(content) == null)
            return false;

         return HardwareMatchmaker.GetMatchState(content).IsExactlyMatched();
      }

      /// <summary>
      /// Returns true for an exact match. A partial match counts only when the discovered item is a
      /// slot with no subprocesses, for example an empty chassis slot. Every other match type
      /// returns false, and discoveryContent is still set through the out parameter.
      /// </summary>
      private static bool IsContentExactlyMatchedOrEmptySlot(IProcess diagramContent, out IProcess discoveryContent)
      {
         HardwareMatchType matchType;

         discoveryContent = diagramContent.GetMatchingDiscoveryContent(out matchType);
         if (matchType == HardwareMatchType.Exact)
            return true;

         return matchType == HardwareMatchType.Partial &&
             discoveryContent.IsKind<SlotKind>() &&
             !discoveryContent.Subprocesses.Any();
      }

      private static bool IsHardwareDetectionNotManual(ISystemModelContent content)
      {
            // Any detection value other than Manual, including the kind's default, counts as not
            // manual.
            return !(content.GetHardwareDetectionOrDefaultForKind() == HardwareDetection.Manual);
      }

      /// <summary>
      /// True when the catalog item defaults to manual detection, or when any ancestor of the
      /// parent has IsSimulated set. A null parent fails verification.
      /// </summary>
      internal static bool CanDeployCreateNew(IProcess parent, XName catalogItemName, ICatalog catalog)
      {
         Verifier.VerifyArgumentIsNotNull(parent, nameof(parent));

         return catalogItemName.GetHardwareDetectionOrDefaultForKind(catalog) == HardwareDetection.Manual
             || parent.AncestorProcesses.Any(p => p.CheckValueIsTrue(DiscoverySymbols.IsSimulated));
      }

      private static DiagramUpdateDeploymentDescriptorTag GetOrCreateDeploymentDescriptorTag(IFacade facade, DiagramUpdateDeploymentType deploymentType, string persistentSystemId, ISystemModelContent diagramContentToMatch)
      {
         var transaction = facade.TransactionManager.ActiveCompositeTransaction;
         Log.AssertIsNotNull(3270562066u, transaction,
             "There must be an active transaction in progress when making changes to the diagram that require deployment.");

         // The first tag on the transaction is reused. Later calls in the same transaction
         // therefore keep the first call's deployment type, system id and content to match, and
         // pause matching only once.
         var tag = TagCollectionHelpers.GetFirstTag<DiagramUpdateDeploymentDescriptorTag>(transaction);
         if (tag == null)
         {
            var pauseHardwareMatching = PauseHardwareMatching(facade);
            tag = new DiagramUpdateDeploymentDescriptorTag(deploymentType, persistentSystemId, diagramContentToMatch, pauseHardwareMatching);
            transaction.AddTag(tag);
         }
         return tag;
      }

      /// <summary>
      /// Returns the localized display name for the catalog name.
      /// </summary>
      private static string GetDisplayNameForCatalogName(XName catalogItemName, ICatalog catalog)
      {
         var paletteItemMetadata = PaletteDisplayInfoMetadata.GetFrom(catalog.GetMetadata(catalogItemName));
         // Falls back to a localized "unknown" name when the catalog has no palette metadata for
         // the item.
         return paletteItemMetadata?.DisplayName ?? LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;
      }

      public static void MoveContentAndEnqueueDeploymentIfNeeded(ISystemDiagramContent diagramContent, IProcess newParent)
      {
         var content = diagramContent.SystemModelContent;
         var oldParent = content.Parent;
         // Moving onto the same parent changes nothing and records no tag.
         if (oldParent == newParent)
         {
            return;
         }

         var facade = content.FindSystemModelFacade();
         var discoveryContent = content.GetMatchingDiscoveryContent();

         // Both match states are captured before Reparent, so they describe the content at its old
         // location and the new parent as it was.
         bool contentOldParentExactlyMatched = IsContentExactlyMatched(content);
         bool contentExactlyMatchedOrEmptySlot = IsContentExactlyMatchedOrEmptySlot(newParent, out var newParentDiscoveryContent);
         facade.Reparent(content, newParent);

         var transaction = facade.TransactionManager.ActiveCompositeTransaction;
         // The reparent tag is added even when no deployment follows.
         transaction.AddTag(new ProcessReparentTag(diagramContent));

         // Because && binds tighter than ||, this returns when neither the old nor the new
         // location is matched, or when the hardware is not manually detected.
         if (!contentOldParentExactlyMatched && !contentExactlyMatchedOrEmptySlot || IsHardwareDetectionNotManual(content))
            return;

         // Prefers the system id of the content's own discovery match. When there is none, it
         // falls back to the root of the new parent's discovery content.
         var oldParentPersistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(discoveryContent ?? newParentDiscoveryContent.GetRootAncestorOrSelf());
         var hardwareAliasOrDisplayName = GetHardwareAliasOrCatalogDisplayName(content);
         var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Move, oldParentPersistentSystemId, content);
         tag.HardwareNames.Add(hardwareAliasOrDisplayName);

         // An exactly matched old location gets a Remove for the discovered item.
         if (contentOldParentExactlyMatched)
         {
            var discoveryBuilder = tag.ResourceChangeDescriptorBuilder.GetOrAddBuilderWithContent(discoveryContent);
            discoveryBuilder.WithMode(ResourceChangeMode.Remove);
         }

         // A matched new parent or empty slot gets a Create under it, carrying the content's
         // catalog item and existing alias.
         if (contentExactlyMatchedOrEmptySlot)
         {
            var catalogItemName = content.GetCatalogItemName();
            var createBuilder = tag.ResourceChangeDescriptorBuilder.AddBuilderWithParent(newParentDiscoveryContent).WithMode(ResourceChangeMode.Create);
            createBuilder.WithCatalogInfo(catalogItemName, facade.Catalog).WithPreviousHardwareName(content);
         }
      }

      /// <summary>
      /// The hardware alias is preferred. When it is null or empty, the catalog display name is
      /// used.
      /// </summary>
      private static string GetHardwareAliasOrCatalogDisplayName(ISystemModelContent content)
      {
         string hardwareAlias = GetHardwareAlias(content);

         if (!string.IsNullOrEmpty(hardwareAlias))
            return hardwareAlias;

         return GetDisplayNameForCatalogName(content.GetValue(FacadeSymbols.CatalogItemName), content.Curator.Catalog);
      }

      private static ResourceChangeDescriptorBuilder WithPreviousHardwareName(this ResourceChangeDescriptorBuilder builder, ISystemModelContent content)
      {
         // A read-only alias, or a missing or empty one, leaves the builder unchanged. Otherwise
         // the alias is set as a symbol change from null to the previous name.
         if (content.IsHardwareAliasReadOnly())
            return builder;

         var previousName = GetHardwareAlias(content);
         if (string.IsNullOrEmpty(previousName))
            return builder;

         builder.WithSymbolValueChange(DiscoverySymbols.HardwareAlias, null, previousName);
         return builder;
      }

      public static void RemoveContentAndEnqueueDeploymentIfNeeded(ISystemModelContent content)
      {
         var facade = content.FindSystemModelFacade();
         var discoveryContent = content.GetMatchingDiscoveryContent();

         bool contentExactlyMatched = IsContentExactlyMatched(content);

         // for manually detected hardware, the simulation state is part of the project and we just want to go ahead and remove it
         bool manual = content.GetHardwareDetectionOrDefaultForKind() == HardwareDetection.Manual;

         // In the non-direct mode the diagram content stays in place, and removal happens only
         // through deployment.
         if (ShouldAlterFacadeDirectly(facade))
         {
            facade.RemoveContent(content);
         }

         // With no discovery match, supportsDelete is false and no deployment is queued.
         bool supportsDelete = discoveryContent?.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete) ?? false;
         // A Remove is deployed only when all three conditions hold: exactly matched, manual, and
         // the device supports deleting items.
         if (!(contentExactlyMatched && manual && supportsDelete))
            return;

         var discoveryContentPersistentSystemId = discoveryContent.GetPersistentSystemIdForContent();
         var hardwareAliasOrDisplayName = GetHardwareAliasOrCatalogDisplayName(discoveryContent);

         // Passing null as the content to match means no alias is copied after a removal.
         var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Remove, discoveryContentPersistentSystemId, null);
         tag.HardwareNames.Add(hardwareAliasOrDisplayName);

         var removeBuilder = tag.ResourceChangeDescriptorBuilder.GetOrAddBuilderWithContent(discoveryContent);
         removeBuilder.WithMode(ResourceChangeMode.Remove);
      }

      public static void ReplaceContentAndEnqueueDeploymentIfNeeded(IProcess content, XName catalogItemName, out IProcess newContent)
      {
         var facade = content.FindSystemModelFacade();
         var discoveryContent = content.GetMatchingDiscoveryContent();
         bool contentExactlyMatched = IsContentExactlyMatched(content);
         bool hardwareNotManual = IsHardwareDetectionNotManual(content);

         // The replacement runs before any checks, so a failed check still leaves the diagram
         // replaced but queues no deployment.
         bool replaced = facade.TryReplaceProcessWithCatalogItemUsingIntermediateTransactions(content,
             catalogItemName,
             out newContent);
         if (!replaced || !contentExactlyMatched || hardwareNotManual)
            return;

         var discoveryContentPersistentSystemId = discoveryContent.GetPersistentSystemIdForContent();
         var hardwareAliasOrDisplayName = GetHardwareAliasOrCatalogDisplayName(discoveryContent);

         var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Replace, discoveryContentPersistentSystemId, newContent);
         tag.HardwareNames.Add(hardwareAliasOrDisplayName);

         var removeBuilder = tag.ResourceChangeDescriptorBuilder.GetOrAddBuilderWithContent(discoveryContent);
         removeBuilder.WithMode(ResourceChangeMode.Remove);

         var parent = discoveryContent.Parent;
         // The new item is created under the old discovered item's parent, which pairs the Remove
         // and the Create in one descriptor and keeps the old alias.
         var createBuilder = tag.ResourceChangeDescriptorBuilder.AddBuilderWithParent(parent).WithMode(ResourceChangeMode.Create);
         createBuilder.WithCatalogInfo(catalogItemName, facade.Catalog).WithPreviousHardwareName(discoveryContent);
      }

      public static async Task<DeploymentResult> DeployUpdatesFromCompletedTransactionIfNeededAsync(ICompletedTransaction transaction, ITransactionManager transactionManager)
      {
         var tag = transaction.Tags.OfType<DiagramUpdateDeploymentDescriptorTag>().FirstOrDefault();
         // Handled guards against deploying the same tag twice if the completed transaction is
         // seen again.
         if (tag == null || tag.Handled)
            return DeploymentResult.NoOperation;

         tag.Handled = true;
         DeploymentResult deploymentResult;
         // Disposing the pause action resumes hardware matching whether deployment succeeds or
         // fails.
         using (tag.PausedHardwareMatchingDisposeAction)
         {
            var deploymentManager = transactionManager.Host.GetSharedExportedValue<IDeploymentManager>();
            var changeDescriptor = tag.ResourceChangeDescriptorBuilder.Build();
            // Deployment fails rather than proceeding if the changed resources have dependencies.
            deploymentResult = await deploymentManager.DeployResourceChangesAsync(tag.PersistentSystemId,
                changeDescriptor,
                ResourceDependencyMode.FailIfDependenciesExist);
            if (deploymentResult.Failed)
            {
               // On failure the diagram edit is undone and the redo stack is cleared, so the
               // failed edit cannot be redone.
               transactionManager.RollbackThroughTransaction(transaction);
               transactionManager.ClearRedoStack();
            }
         }

         // The alias is copied only after a successful deployment that recorded content to match.
         if (!deploymentResult.Failed && tag.DiagramContentToMatch != null)
         {
            CopyHardwareAliasToDiagramContent(transactionManager, tag.DiagramContentToMatch);
         }

         return deploymentResult;
      }

      /// <summary>
      /// The deployed hardware's alias is set on the diagram content inside a separate utility
      /// transaction. A post-transaction side effect is also attached that sets the same alias
      /// again.
      /// </summary>
      private static void CopyHardwareAliasToDiagramContent(ITransactionManager transactionManager, ISystemModelContent diagramContent)
      {
         var discoveryContent = diagramContent.GetMatchingDiscoveryContent();
         string hardwareAlias = GetHardwareAlias(discoveryContent);
         if (string.IsNullOrEmpty(hardwareAlias))
            return;

         using (var newTransaction = transactionManager.BeginTransaction("Copying the hardware alias for the new content", TransactionPurpose.Utility))
         {
            SetHardwareAlias(diagramContent, hardwareAlias);

            transactionManager.AttachAnonymousPostTransactionSideEffect(diagramContent,
                delegate
                {
                   ReapplyHardwareAliasCopy(diagramContent, hardwareAlias);
                });

            newTransaction.Commit();
         }
      }

      private static void ReapplyHardwareAliasCopy(ISystemModelContent diagramContent, string hardwareAlias)
      {
         SetHardwareAlias(diagramContent, hardwareAlias);
      }

      /// <summary>
      /// Returns null when the content is not rooted or has no HardwareAlias value.
      /// </summary>
      private static string GetHardwareAlias(this ISystemModelContent content)
      {
            if (!content.IsRooted() || !content.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
               return null;
         return hardwareAlias;
      }

      private static void SetHardwareAlias(ISystemModelContent content, string hardwareAlias)
      {
         // Empty aliases and unrooted content are ignored, so the side effect does nothing once
         // the content leaves the tree.
         if (string.IsNullOrEmpty(hardwareAlias))
            return;

            if (!content.IsRooted())
               return;

         var aliasRenamer = new AliasNameSetter(content)
         {
            Symbol = DiscoverySymbols.HardwareAlias
         };
         // The alias is renamed on this content only, without refactoring other references.
         aliasRenamer.RenameWithoutRefactor(hardwareAlias);
      }
   }
}
