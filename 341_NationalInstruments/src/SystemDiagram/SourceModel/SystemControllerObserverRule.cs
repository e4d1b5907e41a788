using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class SystemControllerObserverRule : FilteredRule
    {
        private readonly SystemControllerObserver _controllerObserver;

        public SystemControllerObserverRule(SystemControllerObserver controllerObserver)
        {
            Verifier.VerifyArgumentIsNotNull(controllerObserver, nameof(controllerObserver));

            _controllerObserver = controllerObserver;
        }
        
        /// <summary>
        /// Walks owner changes from the last transaction: removing a subtree that holds any
        /// observed element stops observing the removed target itself, and adding a system
        /// controller starts observing it.
        /// </summary>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var changes = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;

            foreach (var change in changes)
            {
                if (change.Kind == OwnerChangeKind.Remove)
                {
                    // Tests the whole removed subtree, yet StopObserving is called on the target,
                    // so an observed descendant stays in the observed set.
                    if (change.Target.SelfAndDescendantContent.Cast<Element>().Any(_controllerObserver.IsObserving))
                        _controllerObserver.StopObserving((Element)change.Target);
                }
                else if (DiscoveryUtilities.IsSystemController(change.Target))
                {
                    _controllerObserver.StartObserving((Element)change.Target);
                }
            }
        }
    }
}
