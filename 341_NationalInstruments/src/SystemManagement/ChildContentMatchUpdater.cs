using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contains functionality for updating the child content of a diagram item
    /// </summary>
    internal sealed class ChildContentMatchUpdater
    {
        private readonly IProcess _diagramContent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagramContent">The diagram content item of which to update the child content</param>
        public ChildContentMatchUpdater(IProcess diagramContent)
        {
            Verifier.VerifyArgumentIsNotNull(diagramContent, nameof(diagramContent));
            _diagramContent = diagramContent;
        }

        /// <summary>
        /// Updates the child content of the diagram content item
        /// </summary>
        public void UpdateChildContent()
        {
            // There is no longer any need to verify that the diagram content is connected, because we now
            // handle that case and don't update the child content
            ISystemModelContent root = _diagramContent.GetRootAncestorOrSelf();

            // The root itself is never updated; only content below a root gets its slot or
            // hardware brought in line with discovery.
            if (_diagramContent != root)
            {
                // All changes are grouped into one transaction so the update commits or is
                // discarded as a unit.
                using (var transaction = _diagramContent.FindSystemModelFacade().TransactionManager.BeginTransaction(
                    "Updating design content", TransactionPurpose.AutomaticUpdatingModelScopedContent))
                {
                    MakeSlotOrChildHardwareMatchDiscovery(_diagramContent);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same as UpdateChildContent(), but starting at the innermost hardware parent if one exists
        /// </summary>
        /// <remarks>
        /// This is called after we have imported from discovery or we have downgraded all the slot and
        /// subsidary kinds; at that point, we need to update all other content according to what was
        /// imported/downgraded (for example, when we import a newer 9144, we need to add the new cards that
        /// were reported to us from a crate's discovery export)
        /// </remarks>
        /// <param name="useTransaction">Whether or not to perform this operation in a transaction</param>
        public void UpdateAllChildHardware(bool useTransaction)
        {
            // Starts from the innermost parent that at least partially matches discovery; with no
            // such parent there is nothing to copy from, so nothing changes.
            var hardwareParent = HardwareMatchmaker.GetPartiallyMatchingDiscoveryContent<IProcess>(_diagramContent);

            if (hardwareParent == null)
            {
                return;
            }

            var facade = _diagramContent.FindSystemModelFacade();

            // If transaction, open one and close it when done (for cases when already in a transaction we don't want to nest another one)
            if (useTransaction)
            {
                using (var transaction = facade.TransactionManager.BeginTransaction(
                    "Updating design content", TransactionPurpose.AutomaticUpdatingModelScopedContent))
                {
                    CopySymbolsAndAddRemainingSubprocesses(facade, hardwareParent, _diagramContent);
                    transaction.Commit();
                }
            }
            else
            {
                CopySymbolsAndAddRemainingSubprocesses(facade, hardwareParent, _diagramContent);
            }
        }

        private void CopySymbolsAndAddRemainingSubprocesses(IFacade facade, IProcess discoveryParent, IProcess diagramParent)
        {
            var moduleUpdateCustomizationService =
                diagramParent.QueryService<IModuleUpdateCustomizationService>().FirstOrDefault();

            // The customization service is optional; with none registered, only slot and hardware
            // children are updated.
            moduleUpdateCustomizationService?.UpdateDiagramProcessToMatchDiscovery(facade, discoveryParent, diagramParent);
            
            // Will make the diagram slot-or-hardware-element match discovery and return the corresponding discovery content
            var updatedSubprocesses = UpdateSlotsAndHardwareSubprocesses(diagramParent);

            // The only remaining discovery content is bare root of something that is missing from the diagram system model
            AddRemainingSubprocessesFromDiscovery(diagramParent, discoveryParent,
                updatedSubprocesses, facade);
        }

        private IEnumerable<IProcess> UpdateSlotsAndHardwareSubprocesses(IProcess diagramParent)
        {
            // Materialized first because matching can add, replace or remove subprocesses of this
            // parent while the loop runs.
            var diagramContent = GetSlotOrChildHardwareSubprocesses(diagramParent).ToList();
            var updatedDiscoveryMatchesList = new List<IProcess>();

            foreach (var child in diagramContent)
            {
                var updatedDiscoveryMatch = MakeSlotOrChildHardwareMatchDiscovery(child);

                // Null means no discovery counterpart was found; such children are not recorded,
                // so they cannot exclude any discovery item.
                if (updatedDiscoveryMatch != null)
                {
                    updatedDiscoveryMatchesList.Add(updatedDiscoveryMatch);
                }
            }

            return updatedDiscoveryMatchesList;
        }

        private void AddRemainingSubprocessesFromDiscovery(IProcess diagramParent, IProcess discoveryParent,
            IEnumerable<IProcess> updatedDiscoveryMatches, IFacade facade)
        {
            // Except also drops duplicates, so a discovery child matched by several diagram
            // children is excluded once and never added.
            var unmatchedDiscoveryMatches = GetSlotOrChildHardwareSubprocesses(discoveryParent)
                    .Except(updatedDiscoveryMatches);

            foreach (var discoveryMatch in unmatchedDiscoveryMatches)
            {
                var contentRootName = discoveryMatch.GetCatalogItemName();
                // The new diagram item is created from the same catalog item as the discovery
                // item, then filled in recursively from it.
                var diagramCounterpart = facade.Instantiate(contentRootName, diagramParent);
                CopySymbolsAndAddRemainingSubprocesses(facade, discoveryMatch, diagramCounterpart);
            }
        }

        private IEnumerable<IProcess> GetSlotOrChildHardwareSubprocesses(IProcess parentProcess)
        {
            return parentProcess.Subprocesses.Where(
                subprocess => subprocess.IsKind<HardwareKind>() || subprocess.IsKind<SlotKind>());
        }

        /// <summary>
        /// Makes the passed-in "diagram" content's corresponding discovery content (slot,
        /// non-slot hardware element, or matching parent slot for child hardware) live on this diagram
        /// match that discovery content.
        /// </summary>
        /// <returns>the "discovery" contents matching the input "diagram" content</returns>
        private IProcess MakeSlotOrChildHardwareMatchDiscovery(IProcess diagramChild)
        {
            IProcess discoveryContent;
            var diagramSlot = GetSlotOrParentSlot(diagramChild);

            // Content under a slot, or a slot itself, is matched through the slot; other hardware
            // is matched on its own.
            if (diagramSlot != null)
            {
                discoveryContent = MakeSlotMatchDiscovery(diagramSlot);
            }
            else
            {
                HardwareMatchType matchType;
                discoveryContent = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(diagramChild,
                    out matchType);

                // An exact match needs no change; partial or no match goes through replace, remove
                // or add below, with null discovery content meaning removal.
                if (matchType != HardwareMatchType.Exact)
                {
                    MakeChildHardwareMatchDiscovery(diagramChild, discoveryContent, diagramChild.Parent);
                }
            }

            return discoveryContent;
        }

        private IProcess GetSlotOrParentSlot(ISystemModelContent content)
        {
            // A slot returns itself and a direct child of a slot returns that slot; deeper
            // content returns null so it is matched on its own.
            var process = content as IProcess;
            if (process == null)
            {
                return null;
            }

            if (process.IsKind<SlotKind>())
            {
                return process;
            }

            var parent = process.Parent as IProcess;
            return parent != null && parent.IsKind<SlotKind>() ? parent : null;
        }

        /// <summary>
        /// Make the passed-in slot match its counterpart in the discovery content
        /// </summary>
        /// <returns>the corresponding slot in the discovery content</returns>
        /// <param name="diagramSlot">
        /// For the slots, this will be the task diagram slot that may or may not have
        /// a different hardware element than the corresponding discovery slot, depending
        /// on whether the task diagram is online or not.  In some cases where there's already
        /// only one hardware element under the old or new slot, this is actually not the
        /// right slot but the hardware element underneath, as in incrementally updating an
        /// 9144 chassis module or 9401 digital module
        /// </param>
        private IProcess MakeSlotMatchDiscovery(IProcess diagramSlot)
        {
            var discoverySlot = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(diagramSlot);

            if (discoverySlot == null)
            {
                return null;
            }

            // Only the first hardware element under each slot is considered; either may be null
            // for an empty slot.
            var diagramHardware =
                diagramSlot.Subprocesses.OfKind<HardwareKind>().FirstOrDefault();
            var discoveryHardware =
                discoverySlot.Subprocesses.OfKind<HardwareKind>().FirstOrDefault();

            // If either side is the root of a catalog item, the whole element may need replacing,
            // so it goes through the replace, remove or add path rather than a recursive copy.
            if (diagramHardware.IsContentRootOfCatalogItem() || discoveryHardware.IsContentRootOfCatalogItem())
            {
                MakeChildHardwareMatchDiscovery(diagramHardware, discoveryHardware, diagramSlot);
            }
            else if (diagramHardware != null && discoveryHardware != null)
            {
                // The root content items of the hardware may be the same, but we could have updated or added
                // new hardware below, in which case we need to add that below this existing, matching root
                // based on the discovery export
                var facade = diagramSlot.FindSystemModelFacade();
                CopySymbolsAndAddRemainingSubprocesses(facade, discoveryHardware, diagramHardware);
            }

            return discoverySlot;
        }

        /// <summary>
        /// Removes the passed in diagram content if null, adds the corresponding discovery content if the second is
        /// null, or replaces the diagram content with the content root of the discover content if they already exist
        /// </summary>
        /// <param name="diagramContent">The diagram content to remove, replace, or leave alone</param>
        /// <param name="discoveryContent">The discovery content to compared to the diagram content to make the
        /// diagram hardware match the discovery hardware (can be null)</param>
        /// <param name="diagramParent">The diagram parent to add the hardware under</param>
        private void MakeChildHardwareMatchDiscovery(IProcess diagramContent, IProcess discoveryContent, IProcess diagramParent)
        {
            var facade = diagramParent.FindSystemModelFacade();
            // Stays null when nothing should be copied: exact match, removal, or both sides null.
            IProcess newHardware = null;

            if (diagramContent != null && discoveryContent != null)
            {
                newHardware = ReplaceContentsIfNecessary(facade, diagramContent, discoveryContent);
            }
            else if (diagramContent != null)
            {
                facade.RemoveContent(diagramContent);
            }
            else if (discoveryContent != null)
            {
                var contentRootName = discoveryContent.GetCatalogItemName();
                newHardware = facade.Instantiate(contentRootName, diagramParent);
            }

            if (newHardware != null)
            {
                // Runs for partial matches, replacements and new additions alike, so symbols and
                // further children follow discovery.
                CopySymbolsAndAddRemainingSubprocesses(facade, discoveryContent, newHardware);
            }
        }

        private IProcess ReplaceContentsIfNecessary(IFacade facade, IProcess diagramContent, IProcess discoveryContent)
        {
            // Tgey may match partially with different crio symbols or match exactly, or they may match not at all
            var matchType = HardwareMatchComparer.CompareContents(discoveryContent, diagramContent).MatchType;

            // Null tells the caller nothing needs copying.
            if (matchType == HardwareMatchType.Exact)
            {
                return null;
            }

            if (matchType == HardwareMatchType.Partial)
            {
                // We pass the diagram content back so that its kind symbols and such can be updated from
                // the discovery content by the generic update code
                return diagramContent;
            }

            // We have to check this here because the actual removal and replacement is above
            // FacadeManger, but below CatalogItemSystemModelProviderService.  If you try to replace
            // an 8165 with a 9144 in FacadeManager code, you'll end up with Program_8194 since
            // Program_8194 refers to some type and root content in root facade, but CatalogItemSystemModelProviderService
            // cannot see that and therefore doesn't know that it specializes a root facade type.
            var boundInstanceCatalogItemName = diagramContent.GetCatalogItemName();
            var discoveryInstanceCatalogItemName = discoveryContent.GetCatalogItemName();

            // Same catalog item means no replacement is needed; returning the existing content
            // lets its symbols be updated in place.
            if (boundInstanceCatalogItemName == discoveryInstanceCatalogItemName)
            {
                return diagramContent;
            }

            IProcess result;
            // If the replacement fails, result is null, and the caller then copies nothing.
            facade.TryReplaceProcessWithCatalogItem(diagramContent,
                discoveryInstanceCatalogItemName, out result);

            return result;
        }
    }
}
