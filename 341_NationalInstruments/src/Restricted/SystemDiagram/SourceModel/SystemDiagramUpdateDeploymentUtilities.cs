/*
 * Applies add, move, remove and replace edits to system diagram content. When an edit touches
 * manually detected hardware that is exactly matched to discovered hardware, it records the
 * matching resource changes on a deployment tag on the active composite transaction. One tag
 * collects hardware names and resource change builders across every edit in that transaction, and
 * creating it pauses hardware matching. After the transaction completes, the deploy step builds
 * and deploys the changes. On failure it rolls the transaction back and clears redo. On success it
 * copies the discovered alias onto the diagram content, then ends the pause.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal static class SystemDiagramUpdateDeploymentUtilities
    {
        public static void AddContentAndEnqueueDeploymentIfNeeded(XName catalogItemName, IProcess parent)
        {
            var facade = parent.FindSystemModelFacade();         

            IProcess instance = null;
            ISystemModelContent matchingDiagramContent = null;

            // Read from catalog metadata before anything is instantiated, because when the facade
            // is not altered directly there is no content to inspect.
            bool hardwareMatchable = IsHardwareDetectionNotManual(catalogItemName, facade);
            // When the facade discards transactions on commit, nothing is instantiated. A
            // non-manual item then throws, and a manual one is only queued for deployment, with a
            // null instance as the tag's content to match.
            if (ShouldAlterFacadeDirectly(facade))
            {
                instance = ((ICatalogItemInstantiator)facade).Instantiate(catalogItemName, parent);
                // A new item that already matches discovered hardware needs no deployment, so the
                // check below returns early for it.
                matchingDiagramContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(instance);
            }
            else if (hardwareMatchable)
            {
                throw new ArgumentException("Tried to instantiate non-manually detected hardware in the Live View");
            }

            // skip if not connected, if it has a diagram match or if it is not manual content
            if (!IsContentExactlyMatched(parent) || matchingDiagramContent != null || hardwareMatchable)
            {
                return;
            }

            // The parent is exactly matched here, so the new resource is created under its
            // discovered counterpart, and the system id comes from that discovered tree's root.
            var matchingDiscoveryProcess = parent.GetMatchingDiscoveryContent<IProcess>();
            var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(matchingDiscoveryProcess.GetRootAncestorOrSelf());

            var hardwareDisplayName = GetDisplayNameForCatalogName(catalogItemName, facade.Curator.Catalog);
            // The first edit in a transaction fixes the tag's deployment type, system id and
            // content to match; later edits on the same transaction only append names and
            // builders.
            var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Add, persistentSystemId, instance);
            tag.HardwareNames.Add(hardwareDisplayName);
            tag.ResourceChangeDescriptorBuilder.AddBuilderWithParent(matchingDiscoveryProcess)
                    .WithMode(ResourceChangeMode.Create)
                    .WithCatalogInfo(catalogItemName, facade.Catalog);
        }

        private static bool ShouldAlterFacadeDirectly(IFacade facade)
        {
            // A facade that discards transactions on commit is never edited by these methods; only
            // deployment is queued for it.
            return !facade.TransactionManager.DiscardTransactionsOnCommit;
        }

        private static IDisposable PauseHardwareMatching(IFacade facade)
        {
            var controller = GetMatchmakerControllerFromFacade(facade);
            // Gives null when there is no matchmaker controller; the using block in the deploy
            // step accepts a null handle.
            return controller?.PauseHardwareMatching();
        }

        private static IHardwareMatchmakerController GetMatchmakerControllerFromFacade(IFacade facade)
        {
            var envoy = ((Restricted.SystemModel.Envoys.IEnvoyFacade)facade).Definition as SystemDiagramDefinition;
            return envoy?.HardwareMatchmakerController;
        }

        private static bool IsContentExactlyMatched(ISystemModelContent content)
        {
            // Content without a matchmaker counts as unmatched, so every enqueue path skips
            // deployment for it.
            if (content.GetMatchmaker() == null)
            {
                return false;
            }

            return content.GetMatchState().IsExactlyMatched();
        }

        private static bool IsHardwareDetectionNotManual(ISystemModelContent content)
        {
            return content.GetHardwareDetectionOrDefaultForKind() != HardwareDetection.Manual;
        }

        private static bool IsHardwareDetectionNotManual(XName catalogItemName, IFacade facade)
        {
            return DiscoveryUtilities.GetHardwareDetectionOrDefaultForKind(catalogItemName, facade.Catalog) != HardwareDetection.Manual;
        }

        private static DiagramUpdateDeploymentDescriptorTag GetOrCreateDeploymentDescriptorTag(IFacade facade,
            DiagramUpdateDeploymentType deploymentType,
            string persistentSystemId, ISystemModelContent diagramContentToMatch)
        {
            var transaction = facade.TransactionManager.ActiveCompositeTransaction;
            // Deployment data is stored on the active composite transaction, so every caller must
            // run inside one.
            Log.AssertIsNotNull(3270562066, transaction,
                "There must be an active transaction in progress when making changes to the diagram that require deployment.");

            var tag = transaction.GetFirstTag<DiagramUpdateDeploymentDescriptorTag>();
            // Matching is paused only when the tag is first created. The pause handle is kept on
            // the tag so the deploy step can dispose it.
            if (tag == null)
            {
                var hardwareMatchmakerPausedDisposable = PauseHardwareMatching(facade);
                tag = new DiagramUpdateDeploymentDescriptorTag(deploymentType, persistentSystemId,
                    diagramContentToMatch, hardwareMatchmakerPausedDisposable);
                transaction.AddTag(tag);
            }

            return tag;
        }

        private static string GetDisplayNameForCatalogName(XName catalogItemName, ICatalog catalog)
        {
            // Falls back to a localized unknown-name string when the catalog item has no palette
            // display info.
            return PaletteDisplayInfoMetadata.GetFrom(catalog.GetMetadata(catalogItemName))?.DisplayName
                ?? LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;
        }

        public static void MoveContentAndEnqueueDeploymentIfNeeded(ISystemDiagramContent diagramContent,
            IProcess newParent)
        {
            var systemModelContent = diagramContent.SystemModelContent;
            // Moving content to its current parent does nothing: no reparent, no tag, no
            // deployment.
            if (ReferenceEquals(systemModelContent.Parent, newParent))
            {
                return;
            }

            var facade = systemModelContent.FindSystemModelFacade();
            // The old discovery match and match state are read before Reparent, because the move
            // changes what the content is matched against.
            var matchingDiscoveryContent = systemModelContent.GetMatchingDiscoveryContent<ISystemModelContent>();

            var wasMatched = IsContentExactlyMatched(systemModelContent);
            var willBeMatched = IsContentExactlyMatched(newParent);

            // move the content
            facade.Reparent(systemModelContent, newParent);
            var compositeTransaction = facade.TransactionManager.ActiveCompositeTransaction;
            // The reparent tag is added for every real move, before the deployment checks, so it
            // is recorded even when nothing is deployed.
            compositeTransaction.AddTag(new ProcessReparentTag(diagramContent));

            // skip if neither coming from nor going to a matched state or if not manual content
            if (!(wasMatched || willBeMatched) || IsHardwareDetectionNotManual(systemModelContent))
            {
                return;
            }

            var matchingDiscoveryProcess = newParent.GetMatchingDiscoveryContent<IProcess>();
            // Example: moving from a matched parent to an unmatched one uses the old match's
            // system id and queues only a Remove. Moving from unmatched to matched uses the new
            // parent's root and queues only a Create. When both are matched, the old id is used
            // and a Remove then a Create are queued.
            var persistentSystemId =
                DiscoveryUtilities.GetPersistentSystemIdForContent(matchingDiscoveryContent ??
                                                                   matchingDiscoveryProcess.GetRootAncestorOrSelf());

            var hardwareDisplayName = GetHardwareAliasOrCatalogDisplayName(systemModelContent);

            var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Move, persistentSystemId, systemModelContent);
            tag.HardwareNames.Add(hardwareDisplayName);
            var resourceChangeDescriptor = tag.ResourceChangeDescriptorBuilder;

            if (wasMatched)
            {
                resourceChangeDescriptor.GetOrAddBuilderWithContent(matchingDiscoveryContent)
                        .WithMode(ResourceChangeMode.Remove);
            }

            if (willBeMatched)
            {
                var catalogItemName = systemModelContent.GetCatalogItemName();

                resourceChangeDescriptor.AddBuilderWithParent(matchingDiscoveryProcess)
                    .WithMode(ResourceChangeMode.Create)
                    .WithCatalogInfo(catalogItemName, facade.Catalog)
                    .WithPreviousHardwareName(systemModelContent);
            }
        }

        private static string GetHardwareAliasOrCatalogDisplayName(ISystemModelContent content)
        {
            var hardwareAlias = GetHardwareAlias(content);
            // A non-empty alias wins; otherwise the catalog display name, or the unknown-name
            // fallback, is used.
            if (!string.IsNullOrEmpty(hardwareAlias))
            {
                return hardwareAlias;
            }
            var catalogItemName = content.GetValue<XName>(FacadeSymbols.CatalogItemName);
            return GetDisplayNameForCatalogName(catalogItemName, content.Curator.Catalog);
        }

        private static ResourceChangeDescriptor.Builder WithPreviousHardwareName(this ResourceChangeDescriptor.Builder builder, ISystemModelContent content)
        {
            // Read-only aliases are not carried over. Otherwise a non-empty alias is recorded on
            // the created resource as a change from null to that alias.
            if (!content.IsHardwareAliasReadOnly())
            {
                var existingHardwareAlias = GetHardwareAlias(content);
                if (!string.IsNullOrEmpty(existingHardwareAlias))
                {
                    builder.WithSymbolValueChange(DiscoverySymbols.HardwareAlias, null, existingHardwareAlias);
                }
            }

            return builder;
        }

        public static void RemoveContentAndEnqueueDeploymentIfNeeded(ISystemModelContent content)
        {
            var facade = content.FindSystemModelFacade();
            // The discovery match and match state are captured before the content is removed from
            // the facade below.
            var matchingDiscoveryContent = content.GetMatchingDiscoveryContent<ISystemModelContent>();

            var wasMatched = IsContentExactlyMatched(content);
            var isManual = content.GetHardwareDetectionOrDefaultForKind() == HardwareDetection.Manual;

            // When the facade discards transactions, the content stays in place and only the
            // removal of the discovered item is queued.
            if (ShouldAlterFacadeDirectly(facade))
            {
                // go ahead and remove the content
                facade.RemoveContent(content);
            }

            // A missing discovery match counts as not supporting delete.
            var itemSupportsDelete = matchingDiscoveryContent != null &&
                                     matchingDiscoveryContent.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete);
            // skip if not connected, if not manual content or if the item can't be deleted
            if (!wasMatched || !isManual || !itemSupportsDelete)
            {
                return;
            }

            var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(matchingDiscoveryContent);

            var hardwareDisplayName = GetHardwareAliasOrCatalogDisplayName(matchingDiscoveryContent);

            // No diagram content is passed, so a tag created by a removal copies no alias after
            // deployment.
            var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Remove, persistentSystemId, null);
            tag.HardwareNames.Add(hardwareDisplayName);
            tag.ResourceChangeDescriptorBuilder.GetOrAddBuilderWithContent(matchingDiscoveryContent)
                    .WithMode(ResourceChangeMode.Remove);
        }

        public static void ReplaceContentAndEnqueueDeploymentIfNeeded(ISystemModelContent content, XName catalogItemName)
        {
            var facade = content.FindSystemModelFacade();
            var matchingDiscoveryContent = content.GetMatchingDiscoveryContent<ISystemModelContent>();

            var wasMatched = IsContentExactlyMatched(content);
            var isNotManual = IsHardwareDetectionNotManual(content);

            // replace the content
            if (!facade.TryReplaceProcessWithCatalogItemUsingIntermediateTransactions((IProcess)content, catalogItemName, out var replacement) ||
                !wasMatched ||
                isNotManual)
            {
                // skip if the replacement failed, if not connected or if not manual content.
                return;
            }

            // The replacement has already happened at this point; a Remove of the discovered item
            // and a Create under its discovered parent are queued, and the Create carries the old
            // alias.
            var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContent(matchingDiscoveryContent);

            var hardwareDisplayName = GetHardwareAliasOrCatalogDisplayName(matchingDiscoveryContent);

            // If this edit creates the tag, the replacement becomes the content that receives the
            // discovered alias after a successful deployment.
            var tag = GetOrCreateDeploymentDescriptorTag(facade, DiagramUpdateDeploymentType.Replace, persistentSystemId, replacement);
            tag.HardwareNames.Add(hardwareDisplayName);
            tag.ResourceChangeDescriptorBuilder.GetOrAddBuilderWithContent(matchingDiscoveryContent)
                    .WithMode(ResourceChangeMode.Remove);
            tag.ResourceChangeDescriptorBuilder.AddBuilderWithParent(matchingDiscoveryContent.Parent)
                .WithMode(ResourceChangeMode.Create)
                .WithCatalogInfo(catalogItemName, facade.Catalog)
                .WithPreviousHardwareName(matchingDiscoveryContent);
        }

        public static async Task<DeploymentResult> DeployUpdatesFromCompletedTransactionIfNeededAsync(ICompletedTransaction transaction,
            ITransactionManager transactionManager)
        {
            var tag = transaction.GetFirstTag<DiagramUpdateDeploymentDescriptorTag>();
            // A transaction in which no edit queued deployment has no tag and returns NoOperation.
            if (tag == null || tag.Handled)
            {
                return DeploymentResult.NoOperation;
            }

            // mark it as handled once so it doesn't get handled twice, if you for some reason have nested completed transactions.
            tag.Handled = true;

            // Disposing the pause handle when the block exits ends the matching pause whether the
            // deployment succeeded, failed or threw.
            using (var dispose = tag.PausedHardwareMatchingDisposeAction)
            {
                var resourceChangeDescriptor = tag.ResourceChangeDescriptorBuilder.Build();
                var deploymentManager =
                    transactionManager.Host.GetSharedExportedValue<IDeploymentManager>();
                var deploymentResult = await deploymentManager.DeployResourceChangesAsync(tag.PersistentSystemId,
                    resourceChangeDescriptor, ResourceDependencyMode.FailIfDependenciesExist);

                if (deploymentResult.Failed)
                {
                    // On failure, the diagram edits are rolled back through this transaction, and
                    // the redo stack is cleared so those edits cannot be redone.
                    transactionManager.RollbackThroughTransaction(transaction);
                    transactionManager.ClearRedoStack();
                }
                else
                {
                    // only copy the aliases if the deployment succeeded
                    if (tag.DiagramContentToMatch != null)
                    {
                        CopyHardwareAliasToDiagramContent(transactionManager, tag.DiagramContentToMatch);
                    }
                }

                return deploymentResult;
            }
        }

        private static void CopyHardwareAliasToDiagramContent(ITransactionManager transactionManager,
            ISystemModelContent diagramContent)
        {
            // Reads the alias that the discovered item carries after deployment.
            var matchingDiscoveryContent = diagramContent.GetMatchingDiscoveryContent<ISystemModelContent>();
            var moduleName = GetHardwareAlias(matchingDiscoveryContent);
            if (string.IsNullOrEmpty(moduleName))
            {
                // bail early if there's no name to copy
                return;
            }

            using (var copyInSameLocationTransaction =
                transactionManager.BeginTransaction("Copying the hardware alias for the new content", TransactionPurpose.NoUndo))
            {
                SetHardwareAlias(diagramContent, moduleName);

                // The post-transaction side effect sets the same alias again once this transaction
                // has finished.
                transactionManager.AttachAnonymousPostTransactionSideEffect(diagramContent, () =>
                {
                    ReapplyHardwareAliasCopy(diagramContent, moduleName);
                });

                copyInSameLocationTransaction.Commit();
            }
        }

        private static void ReapplyHardwareAliasCopy(ISystemModelContent diagramContent, string hardwareAlias)
        {
            SetHardwareAlias(diagramContent, hardwareAlias);
        }

        private static string GetHardwareAlias(ISystemModelContent content)
        {
            // Gives null for unrooted content or when no alias value is stored.
            return content.IsRooted() && content.TryGetValue(DiscoverySymbols.HardwareAlias, out string value)
                ? value
                : null;
        }

        private static void SetHardwareAlias(ISystemModelContent content, string hardwareAlias)
        {
            // Empty aliases and unrooted content are ignored, so an empty name never clears an
            // existing alias.
            if (string.IsNullOrEmpty(hardwareAlias) || !content.IsRooted())
            {
                return;
            }

            content.SetValue(DiscoverySymbols.HardwareAlias, hardwareAlias);
        }
    }
}
