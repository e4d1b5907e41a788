/*
 * Analysis rule that, each time it executes, reads two filtered transaction caches: container
 * ownership changes, and dynamic property updates whose target is system model content. It
 * forwards both to the hardware matchmaker controller passed to the constructor. The controller is
 * called only when at least one of the two sets is non-empty.
 */
using System;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>Analysis rule to update hardware match state if anything hardware related changes in the diagram.</summary>
    internal sealed class HardwareMatchmakerObserverRule : FilteredRule
    {
        private readonly IHardwareMatchmakerController _controller;

        public HardwareMatchmakerObserverRule(IHardwareMatchmakerController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            _controller = controller;
        }

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var containerChanges = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;
            // Each kept update becomes a pair of its target content and the symbol that changed.
            // The query is deferred, so the Any check below enumerates it, and any enumeration
            // done by the controller runs it again.
            var dynamicPropertyUpdates = provider.QueryFilter<SuperimpositionFilteredTransactionCache>()
                .TransactionItems
                .OfType<DynamicPropertyTransactionItem>()
                .Where(x => x.TargetElement is ISystemModelContent)
                .Select(x =>
                        Tuple.Create((ISystemModelContent)x.TargetElement, x.SymbolValueUpdate.Symbol));

            // When both sets are empty, the controller is not notified at all.
            if (containerChanges.Any() || dynamicPropertyUpdates.Any())
            {
                _controller.OnDiagramChanged(containerChanges, dynamicPropertyUpdates);
            }
        }
    }
}
