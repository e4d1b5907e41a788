/*
 * Runs on a transaction's filtered caches, gathering superimposition owner changes and dynamic
 * property changes whose target is system model content, and hands both to the hardware matchmaker
 * controller. The controller is called only when at least one of the two sets has entries.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class HardwareMatchmakerObserverRule : FilteredRule
    {
        private readonly IHardwareMatchmakerController _controller;

        /// <summary>
        /// Rejects a null controller up front because Execute calls it without checking.
        /// </summary>
        public HardwareMatchmakerObserverRule(IHardwareMatchmakerController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException(nameof(controller));
            }

            _controller = controller;
        }

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var ownerChangeCache = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>();
            var ownerChanges = ownerChangeCache.Changes;

            var dynamicPropertyCache = provider.QueryFilter<SuperimpositionFilteredTransactionCache>();
            var transactionItems = dynamicPropertyCache.TransactionItems;

            // Lazy query pairing each changed element with the changed property's symbol; it is
            // enumerated again by Any below and by the controller.
            var dynamicPropertyChanges = transactionItems.OfType<DynamicPropertyTransactionItem>()
                .Where(x => x.TargetElement is ISystemModelContent)
                .Select(x => Tuple.Create((ISystemModelContent)x.TargetElement, x.Symbol));

            if (ownerChanges.Any() || dynamicPropertyChanges.Any())
            {
                _controller.OnDiagramChanged(ownerChanges, dynamicPropertyChanges);
            }
        }
    }
}
