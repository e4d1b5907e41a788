/*
 * Keeps synchronizable symbol values on a system diagram in line with the discovered hardware they
 * are matched to. On each transaction commit, the rule looks for a matchmaker change notification
 * on an element of type T. If one exists, it walks that element's whole diagram tree, resets each
 * synchronizable symbol to its catalog value, and then copies in values from the matched discovery
 * content.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A filtered rule that synchronizes diagram values with their associated discovery value on transaction commits.
    /// </summary>
    /// <typeparam name="T">The target element type.</typeparam>
    internal class DiscoveredSymbolSynchronizationRule<T> : FilteredRule
        where T : class, ISystemModelFacadeProvider<IFacade>, IHardwareMatchmakerProvider
    {
        /// <inheritDoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Only the first matching item is used, because one pass resynchronizes the whole tree
            // of that item's facade; any later items are not processed.
            var relevantItem = provider.QueryFilter<TargetTypeFilteredTransactionCache>().WhereTargetIsType<T>()
                .Where(IsDiscoveredSymbolOrMatchChangeNotification)
                .FirstOrDefault();

            if (relevantItem != null)
            {
                // Must re-synchronize if:
                // 1) a discovered symbol has changed through discovery
                // 2) A discovery match has changed, meaning the associated discovered value may no longer be correct
                var diagramProvider = relevantItem.TargetElement as T;
                var facade = diagramProvider.SystemModelFacade;
                var matchmaker = diagramProvider.Matchmaker;

                RunSystemDiagramSynchronization(facade, matchmaker);
            }
        }

        private bool IsDiscoveredSymbolOrMatchChangeNotification(TransactionItem item)
        {
            var notification = item.PropertyName;
            return notification == HardwareMatchmaker.MatchesChangedPropertyName ||
                   notification == HardwareMatchmaker.MatchedDiscoveryContentChangedPropertyName;
        }

        private void RunSystemDiagramSynchronization(IFacade facade, IHardwareMatchmaker matchmaker)
        {
            // The walk starts at the facade's root tree, so every content in the diagram is
            // revisited, not only the element that raised the notification.
            var diagramContents = ((ISystemModelContent)facade.RootTree).SelfAndDescendantContent;

            foreach (var diagramContent in diagramContents)
            {
                // Clearing before setting means that a symbol the matched content no longer
                // carries, or content that lost its match, ends up at its catalog value instead of
                // keeping a stale discovered one.
                ClearSynchronizableSymbolValues(diagramContent, facade);
                SetSynchronizableSymbolValues(diagramContent, facade, matchmaker);
            }
        }

        private void ClearSynchronizableSymbolValues(ISystemModelContent diagramContent, IFacade facade)
        {
            // The keys are copied to a list first so that resetting values does not change the
            // collection being enumerated.
            var symbols = diagramContent.Values.Select(x => x.Key).Where(x => x.IsSynchronizable()).ToList();
            foreach (var symbol in symbols)
            {
                facade.ResetToCatalogValue(diagramContent, symbol);
            }
        }

        private void SetSynchronizableSymbolValues(ISystemModelContent diagramContent, IFacade facade, IHardwareMatchmaker matchmaker)
        {
            var foundMatch = matchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(diagramContent, out var matchType);

            if (matchType == HardwareMatchType.None)
            {
                // Nothing to do if there's no match
                return;
            }

            // Only synchronizable symbols are copied, so other discovered values never reach the
            // diagram.
            foreach (var symbolValuePair in foundMatch.Values.Where(s => s.Key.IsSynchronizable()))
            {
                facade.SetValueUnsafe(diagramContent, symbolValuePair.Key, symbolValuePair.Value);
            }
        }
    }
}
